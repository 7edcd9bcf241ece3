/*
 * Builds the theme selection scene: theme data, doors and a strip holding one card per theme, each
 * with title, play, lock, start and shop buttons, a stat line and part buttons. A SelectTheme
 * object handles the back and settings buttons, and PopUpInfoController gets three hidden info
 * popups, one per mode. Every card receives the same door animation manager.
 */
using UnityEngine;

// "Scene Select": a card per theme of the chosen mode with its parts, the info popup, the way back.
public static class SceneSelect
{
    public static void Build()
    {
        // Themes are assigned before the cards are built, since the card loop reads them.
        FcDataView data = SceneKit.Add<FcDataView>("FcDataView");
        data.themes = SceneKit.Themes();
        FixiAnimationManager doors = SceneKit.Doors();
        Transform ui = SceneKit.Add<UIRoot>("UI Root").transform;

        // The strip shifts 1400 a theme, so the current theme's card is in view.
        Transform strip = SceneKit.Add<FcSelecter>("Themes", ui).transform;
        // Card count follows the theme data, one card per FcDataTheme.
        for (int t = 0; t < data.themes.Length; t++)
            Card(strip, t, data.themes[t], doors);

        FcSelectTheme select = SceneKit.Add<FcSelectTheme>("SelectTheme", ui);
        SceneKit.Button("Back", ui, select, "GoSelectMode", "Back", -560f, 300f);
        SceneKit.Button("Settings", ui, select, "GoSelectModeAndOpenSettings", "Settings", 560f, 300f);

        SceneKit.Add<TutorialController>("TutorialController");
        PopUpInfoController info = SceneKit.Add<PopUpInfoController>("PopUpInfo", ui);
        info.Easy = Popup(ui, "InfoEasy", "Easy: parts open one by one, find the hidden word of each sentence", info, "ClosePopUp");
        info.Hard = Popup(ui, "InfoHard", "Hard: the same parts with less help", info, "ClosePopUp");
        info.Ex = Popup(ui, "InfoTour", "Tournament: the whole theme in a row, for the best score", info, "ClosePopUp");

        // These two have no target, so each closes itself through its own FcWindowBase.Hide.
        GameObject selfi = Popup(ui, "SelfiPopUp", "Take a selfie!", null, "Hide");
        GameObject main = Popup(ui, "MainPopUp", "You have completed every theme!", null, "Hide");
        SceneKit.Panels(selfi, main);
        SceneKit.Add<CompleteGameController>("CompleteGameController");

        GameObject music = SceneKit.Go("Music");
        music.AddComponent<AudioSource>().playOnAwake = false;
        FcMusic fcMusic = music.AddComponent<FcMusic>();
        fcMusic.musics = SceneKit.Clips("select_music", 2, 60f);
        fcMusic.plaing = true;
    }

    static void Card(Transform strip, int t, FcDataTheme data, FixiAnimationManager doors)
    {
        // Suffix shared by the card's object names: index 0 gives " 1", as in Theme 1 and Play 1.
        string n = " " + (t + 1);
        // Cards sit 1400 apart on x: theme index 2 is at 2800.
        FcTheme card = SceneKit.Add<FcTheme>("Theme" + n, strip, t * 1400f);
        Transform c = card.transform;
        card.id = t;
        card.url = data.url;
        card.DoorAnimation = doors;
        FcThemeChilds ch = card.childs = new FcThemeChilds();
        ch.labelTitle = SceneKit.Label("Title", c, data.title, 0f, 260f);
        // Play, Lock and Start all sit at (0, -260).
        ch.buttonPlay = SceneKit.Button("Play" + n, c, card, "ShowVideo", "Play", 0f, -260f);
        UI2DSprite lockSprite = SceneKit.Add<UI2DSprite>("Lock" + n, c, 0f, -260f);
        lockSprite.sprite2D = SceneKit.Sprite("lock");
        SceneKit.Label("Label", lockSprite.transform, "Locked");
        ch.buttonLock = lockSprite.gameObject;
        // Its label shows "Start" until the theme has a tournament score, then the best score.
        ch.buttonStart = SceneKit.Button("Start" + n, c, card, "OnStartTournament", null, 0f, -260f);
        ch.tourScore = SceneKit.Label("Score", ch.buttonStart.transform);

        ch.lineContainer = SceneKit.Add<UIWidget>("Line", c, 0f, 190f);
        UILabel[] line = new UILabel[3];
        string[] names = { "parts", "words", "letters" };
        // Three captions at x = -250, 0 and 250, each with its count label 80 to the right.
        for (int i = 0; i < 3; i++)
        {
            Transform stat = SceneKit.Label(names[i], ch.lineContainer.transform, names[i] + ":", (i - 1) * 250f).transform;
            line[i] = SceneKit.Label("Count", stat, "", 80f);
        }
        ch.lineParts = line[0];
        ch.lineWords = line[1];
        ch.lineLetters = line[2];

        // One part button per part in the theme data.
        ch.parts = new GameObject[data.parts.Length];
        for (int p = 0; p < ch.parts.Length; p++)
        {
            // Taps reach FcTheme through DrgUiButtonEvent; UIButton.isEnabled locks the part.
            GameObject b = SceneKit.Button("Part" + n + "-" + (p + 1), c, null, null, (p + 1).ToString(), (p % 5 - 2) * 220f, p < 5 ? 60f : -100f);
            b.AddComponent<UIButton>();
            b.AddComponent<UI2DSprite>().sprite2D = SceneKit.Sprite("part" + (p + 1));
            FcPart part = b.AddComponent<FcPart>();
            // The star sprite and the score label share the point 50 below the part.
            part.scoreSprite = SceneKit.Add<UI2DSprite>("Star", b.transform, 0f, -50f);
            part.scoreSprite.sprite2D = SceneKit.Sprite("star");
            part.scoreLabel = SceneKit.Label("Score", b.transform, "", 0f, -50f);
            b.AddComponent<DrgUiButtonEvent>();
            ch.parts[p] = b;
        }
        SceneKit.Button("Shop" + n, c, card, "GoToShop", "Shop", 520f, -260f);
    }

    // A hidden popup with a text and a Close button calling target.method (its own FcWindowBase without a target).
    static GameObject Popup(Transform parent, string name, string text, MonoBehaviour target, string method)
    {
        // The Close button's target falls back to a new FcWindowBase on the popup only when target
        // is null; the popup is hidden once built.
        GameObject go = SceneKit.Go(name, parent);
        SceneKit.Label("Text", go.transform, text);
        SceneKit.Button("Close", go.transform, target ?? go.AddComponent<FcWindowBase>(), method, "Close", 0f, -150f);
        go.SetActive(false);
        return go;
    }
}
