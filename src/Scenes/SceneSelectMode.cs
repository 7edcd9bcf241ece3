/*
 * Builds the mode selection scene around FcCarusel: a carousel of three mode buttons, left and
 * right arrows, shop, tutorial and more-games buttons, a localized logo, and a hidden options
 * popup with its own buttons. Mode and arrow buttons first start one of nine wow particle effects,
 * then call FcCarusel. The options popup, its animation controller and the language button share
 * one disabled transparent sprite.
 */
using UnityEngine;

// "Scene Select Mode": the mode carousel, the menu buttons, the logo and the settings popup.
public static class SceneSelectMode
{
    public static void Build()
    {
        UIRoot ui = SceneKit.Add<UIRoot>("UI Root");
        Transform root = ui.transform;
        FcCarusel carusel = SceneKit.Add<FcCarusel>("Carusel", root);
        // Title keys per mode in carousel order: easy, hard, tournament.
        carusel.titles = new[] { "ModeEasy", "ModeHard", "ModeTournament" };
        carusel.to = 10;
        carusel.label = SceneKit.Label("Title", root, "", 0, 250);
        carusel.labelRang = SceneKit.Label("Best", root, "", 0, 200);

        // Three modes in FcData.Mode order on an ellipse; only the front one takes taps.
        CarouselController carousel = carusel.carousel_ = SceneKit.Add<CarouselController>("Carousel", root);
        // The carousel's own widget is 400 by 160, and the carousel holds the UI root it is placed
        // under.
        carousel.widget = carousel.gameObject.AddComponent<UIWidget>();
        carousel.widget.width = 400;
        carousel.widget.height = 160;
        carousel.root = ui;
        carousel.carElems = new CarouselElement[3];
        GameObject[] fx = WowEffects();
        // Parallel arrays: index i pairs a mode with the FcCarusel method its button calls.
        string[] modes = { "Easy", "Hard", "Tournament" }, go = { "GoEasy", "GoDifficult", "GoTournament" };
        for (int i = 0; i < 3; i++)
        {
            GameObject elem = SceneKit.Button(modes[i] + " mode", carousel.transform, carusel, go[i]);
            elem.AddComponent<UIWidget>();
            elem.AddComponent<Animator>();
            // Each element knows its controller and is kept at index i in carElems.
            CarouselElement e = carousel.carElems[i] = elem.AddComponent<CarouselElement>();
            e.controller = carousel;
            // A child button carries the drag handler, pointing at both the carousel and its
            // element.
            CarouselDrag drag = SceneKit.Button(modes[i] + " drag", elem.transform).AddComponent<CarouselDrag>();
            drag.controller = carousel;
            drag.planet = e;
            // The wow button is a child 150 below the element and calls the same method.
            Wow(modes[i], elem.transform, carusel, go[i], fx, 0, -150);
        }
        Wow("Left", root, carusel, "GoLeft", fx, -300, 0);
        Wow("Right", root, carusel, "GoRight", fx, 300, 0);
        SceneKit.Button("Shop", root, carusel, "GoShop", null, -300, -250);
        SceneKit.Button("Tutorial", root, carusel, "GoTutorial", null, 0, -250);
        // More games calls GoToStore on its own KbGamesController.
        Tappable<KbGamesController>("More games", root, "GoToStore", 300, -250);
        // The logo gets both textures, one for Russian and one for English.
        UISpriteLocalization logo = SceneKit.Add<UITexture>("Logo", root, 0, 300).gameObject.AddComponent<UISpriteLocalization>();
        logo.Rus = SceneKit.Texture("LogoRus");
        logo.Eng = SceneKit.Texture("LogoEng");

        // Settings: the button opens the popup from its own place; the popup's buttons call FcPopUp.
        FcWindowBase about = Window("About", root), promo = Window("Promo", root);
        AutoOpenOption auto = Tappable<AutoOpenOption>("Settings", root, "OpenOptions", 300, 300);
        // The options popup starts hidden; AutoOpenOption holds it and is what the Settings button
        // calls.
        GameObject options = auto.OptionsWindow = SceneKit.Go("Options", root);
        options.SetActive(false);
        Transform o = options.transform;
        UI2DSprite transparent = SceneKit.Add<UI2DSprite>("Transparent", o);
        // Disabled sprite shared as Transparent by AutoOpenOption, the popup animation and the
        // language button.
        transparent.enabled = false;
        auto.Transparent = transparent.gameObject;
        options.AddComponent<PopUpAnimationController>().Transparent = auto.Transparent;
        FcPopUp popup = options.AddComponent<FcPopUp>();
        GameObject sound = SceneKit.Button("Sound", o, popup, "OnButtonSound", null, -150, 100);
        popup.labelButtonSound = SceneKit.Label("Label", sound.transform);
        popup.ButtonSoundSprite = sound.AddComponent<UI2DSprite>();
        popup.ButtonTipsSprite = SceneKit.Button("Tips", o, popup, "OnButtonTips", null, 0, 100).AddComponent<UI2DSprite>();
        popup.EnableSoundSprite = SceneKit.Sprite("On");
        popup.DisableSoundSprite = SceneKit.Sprite("Off");
        popup.windowInfo = about;
        popup.windowPromo = promo;
        SceneKit.Button("Language", o, null, null, "", 150, 100).AddComponent<ChangeLanguage>().Transparent = auto.Transparent;
        string[] buttons = { "About", "AboutGame", "Promo", "Promocode", "Letter", "WrigthtLetter", "Rate", "RateApp", "Facebook", "GotoFacebook", "Vk", "GotoVk" };
        // Pairs of object name and FcPopUp method; six buttons from x = -150 (i = 0) to 100 (i =
        // 10) in steps of 50, all at y = -50.
        for (int i = 0; i < buttons.Length; i += 2)
            SceneKit.Button(buttons[i], o, popup, buttons[i + 1], null, i * 25 - 150, -50);
        // Close runs AutoOpenOption.CloseOptions and then FcPopUp.CloseWindowFlurry.
        SceneKit.Button("Close", o, auto, "CloseOptions", null, 200, 200).GetComponent<UIButton>().onClick.Add(new EventDelegate(popup, "CloseWindowFlurry"));
        // The egg gets the promo window, the same one the popup's Promo button opens.
        SceneKit.Button("Egg", o, null, null, null, -200, -200).AddComponent<EasterEggController>().windowPromo = promo;

        FcMusic music = SceneKit.Add<FcMusic>("Music");
        music.gameObject.AddComponent<AudioSource>().playOnAwake = false;
        music.musics = SceneKit.Clips("MenuMusic", 2, 60f);
        music.plaing = true;
        SceneKit.Doors();
        SceneKit.Panels();
    }

    // A button that runs StartWow (one of nine particle prefabs) and then target.method.
    static void Wow(string name, Transform parent, MonoBehaviour target, string method, GameObject[] fx, float x, float y)
    {
        GameObject b = SceneKit.Button(name, parent, target, method, null, x, y);
        ButtonWowEffect wow = b.AddComponent<ButtonWowEffect>();
        wow.Effects = fx;
        // Inserted at index 0 so StartWow runs before the method the button already calls.
        b.GetComponent<UIButton>().onClick.Insert(0, new EventDelegate(wow, "StartWow"));
    }

    static GameObject[] WowEffects()
    {
        // Nine looping particle templates, each stopped after 1 s, moving up, with its own Wow
        // clip and FcAudioDel, kept as prefabs.
        GameObject[] fx = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject p = fx[i] = new GameObject("Wow" + (i + 1));
            p.AddComponent<ParticleSystem>().loop = true;
            p.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1f;
            p.AddComponent<NguiParticleRenderer>();
            p.AddComponent<CFX_Demo_Translate>().direction = Vector3.up;
            p.AddComponent<AudioSource>().clip = SceneKit.Clip("Wow" + (i + 1), 1.5f);
            p.AddComponent<FcAudioDel>();
            EngineHost.MakePrefab(p);
        }
        return fx;
    }

    // A tappable object whose own component T runs method on a tap.
    static T Tappable<T>(string name, Transform parent, string method, float x, float y) where T : MonoBehaviour
    {
        // Made with no target, so the only handler is the one added for T.
        T c = SceneKit.Button(name, parent, null, null, null, x, y).AddComponent<T>();
        c.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(c, method));
        return c;
    }

    static FcWindowBase Window(string name, Transform parent)
    {
        // A hidden window whose close button calls its own Hide.
        FcWindowBase w = SceneKit.Add<FcWindowBase>(name + " window", parent);
        SceneKit.Button(name + " close", w.transform, w, "Hide");
        w.gameObject.SetActive(false);
        return w;
    }
}
