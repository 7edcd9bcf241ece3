/*
 * Builds one game round: data, ads and sound managers first, then FcGame under the UI root, wired
 * to everything it drives: sentences, letters and slots, timer, result windows, vote, pause and
 * video popups, music and voices. Several objects are set up as templates the game clones or loads
 * later: the sound object, the proposal, the letter with its score effect, and one GAF clip per
 * theme part. Windows and popups are built active, filled with children, then hidden.
 */
using GAF.Assets;
using PathologicalGames;
using UnityEngine;

// "Scene Game": one round of a theme part. UI in NGUI pixels under the UI root, doors in world units.
public static class SceneGame
{
    public static void Build()
    {
        // FcDataView first: its Awake fills FcData.themes before FcGame's Awake reads them.
        FcDataView data = SceneKit.Add<FcDataView>("FcDataView");
        data.themes = SceneKit.Themes();
        // Ads and game refer to each other: the game holds the ads object, and ads gets the game
        // as ShowRewardObject.
        FcAdvertising ads = SceneKit.Add<FcAdvertising>("FcAdvertising");
        SoundAndVoiceManager sv = SceneKit.Add<SoundAndVoiceManager>("SoundAndVoiceManager");
        sv.promotions = new[] { "Great", "WellDone" };
        sv.fanfare = "Fanfare";
        // One sound template is shared by the game and the voices.
        GameObject sounds = SoundsPrefab();
        // Registers the part animations as resources before FcGame exists.
        GafClips();

        Transform ui = SceneKit.Add<UIRoot>("UI Root").transform;
        FcGame game = SceneKit.Add<FcGame>("FcGame", ui);
        game.gameData = data;
        game.Advertising = ads;
        ads.ShowRewardObject = game;
        game.prefabSounds = sounds;
        game.image = SceneKit.Add<UITexture>("Image", ui);
        game.image.mainTexture = SceneKit.Texture("game_bg");
        // Created at the scene root, outside the UI.
        game.SpawnPointSWF = SceneKit.Go("SpawnPointSWF").transform;

        // Sentences: the current one sits at the proposals' centre, where the guessed word flies.
        FcProposals proposals = SceneKit.Add<FcProposals>("Proposals", ui, 0f, 170f);
        proposals.prefabProposal = ProposalPrefab();
        proposals.labelCount = SceneKit.Label("WordsCount", ui, "", 480f, 320f);
        game.proposals = proposals;
        // DropTo shares the proposals' position (0, 170); letters get it as their drop container
        // and its DropRect child as the drop frame.
        Transform dropTo = SceneKit.Go("DropTo", ui, 0f, 170f).transform;

        // Letters: its children are the letters alone; slots and search area share its frame.
        FcLetters letters = SceneKit.Add<FcLetters>("Letters", ui);
        letters.prefabLetter = LetterPrefab(ScoreFxPrefab());
        // The search area is a 1000 by 180 widget centred at y = -220.
        letters.searchRect = SceneKit.Add<UIWidget>("SearchRect", ui, 0f, -220f);
        letters.searchRect.width = 1000;
        letters.searchRect.height = 180;
        letters.dropToContainer = dropTo;
        letters.dropToRect = SceneKit.Go("DropRect", dropTo).transform;
        Transform slotRow = SceneKit.Go("Slots", ui).transform;
        // Eight slots 90 apart: x = (i - 3.5) * 90 runs from -315 to 315, each with an empty child
        // label.
        letters.slots = new UI2DSprite[8];
        for (int i = 0; i < 8; i++)
        {
            UI2DSprite slot = SceneKit.Add<UI2DSprite>("Slot" + i, slotRow, (i - 3.5f) * 90f, 0f);
            slot.sprite2D = SceneKit.Sprite("slot");
            SceneKit.Label("Label", slot.transform);
            letters.slots[i] = slot;
        }
        game.letters = letters;

        FcTimer timer = SceneKit.Add<FcTimer>("Timer", ui, -480f, 320f);
        timer.labelCount = SceneKit.Label("Time", timer.transform);
        timer.spriteProgress = SceneKit.Add<UITexture>("Progress", timer.transform, 0f, -30f);
        timer.spriteProgress.mainTexture = SceneKit.Texture("timer_fill");
        game.timer = timer;
        // Top-right button calling FcGame.Pause.
        SceneKit.Button("Pause", ui, game, "Pause", null, 580f, 320f);

        TutorialController tutorial = SceneKit.Add<TutorialController>("TutorialController");
        game.popUpWindow = Windows(ui, game, tutorial);

        FcWindowVote vote = SceneKit.Add<FcWindowVote>("WindowVote", ui);
        SceneKit.Label("Text", vote.transform, "Do you like the game?");
        SceneKit.Button("VoteClose", vote.transform, vote, "Hide", "Close", 0f, -100f);
        vote.gameObject.SetActive(false);
        game.windowVote = vote;

        // Restart and Home leave the pause first: the doors move in scaled time.
        GameObject pause = SceneKit.Go("PausePanel", ui);
        SceneKit.Label("Text", pause.transform, "Pause", 0f, 150f);
        SceneKit.Button("UnPause", pause.transform, game, "UnPause", "Continue", 0f, 50f);
        // Also appends a second handler, so a tap runs UnPause and then Restart (or Home).
        Also(SceneKit.Button("Restart", pause.transform, game, "UnPause", "Restart", 0f, -50f), game, "Restart");
        Also(SceneKit.Button("Home", pause.transform, game, "UnPause", "Home", 0f, -150f), game, "Home");
        pause.SetActive(false);
        game.PausePanel = pause;

        GameObject video = SceneKit.Go("VideoPopUp", ui);
        SceneKit.Label("Text", video.transform, "Watch the cartoon?", 0f, 100f);
        SceneKit.Button("ShowVideo", video.transform, game, "ShowVideo", "Watch", 0f, 0f);
        SceneKit.Button("VideoClose", video.transform, game, "CloseVideoPopUP", "Close", 0f, -100f);
        video.SetActive(false);
        game.VideoPopUP = video;

        FcMusic music = SceneKit.Add<FcMusic>("Music");
        music.gameObject.AddComponent<AudioSource>();
        music.musics = SceneKit.Clips("GameMusic", 2, 60f);
        music.plaing = true;
        game.music = music;
        FcVoices voices = SceneKit.Add<FcVoices>("Voices");
        voices.prefabSounds = sounds;
        game.voices = voices;

        // The pool is named after PoolNames.Effects, as ToString gives the enum member's name.
        SceneKit.Add<SpawnPool>("Effects").poolName = PoolNames.Effects.ToString();
        SceneKit.Add<ComboController>("ComboController");
        SceneKit.Add<ScoreController>("ScoreController");
        SceneKit.Panels();
        SceneKit.Doors();
    }

    /// <summary>
    /// Adds target.method after the button's existing onClick handlers, so it runs last.
    /// </summary>
    static void Also(GameObject button, MonoBehaviour target, string method)
    {
        button.GetComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
    }

    /// <summary>
    /// Welcome, defeat and win panels under one FcWindow; all three are hidden before the window is
    /// returned.
    /// </summary>
    static FcWindow Windows(Transform ui, FcGame game, TutorialController tutorial)
    {
        FcWindow window = SceneKit.Add<FcWindow>("Window", ui);
        Transform t = window.transform;

        GameObject welcome = SceneKit.Go("Welcome", t);
        SceneKit.Label("Text", welcome.transform, "Find the hidden word!", 0f, 150f);
        FcPers pers = SceneKit.Add<FcPers>("Pers", welcome.transform, -300f, 0f);
        // One sprite child per FcPers.Type name, e.g. pers_nolik for nolik.
        foreach (string n in System.Enum.GetNames(typeof(FcPers.Type)))
            SceneKit.Add<UI2DSprite>(n, pers.transform).sprite2D = SceneKit.Sprite("pers_" + n);
        pers.type = FcPers.Type.nolik;
        FcSlots slots = SceneKit.Add<FcSlots>("Slots", welcome.transform, 0f, 50f);
        // The slot count comes from FcSlots' own array; sprites are 60 apart at x = (i - 3) * 60,
        // so index 3 is centred.
        for (int i = 0; i < slots.slots.Length; i++)
            (slots.slots[i] = SceneKit.Add<UI2DSprite>("Slot" + i, slots.transform, (i - 3f) * 60f, 0f)).sprite2D = SceneKit.Sprite("slot");
        slots.avalible = 5;
        // Play first calls window.OnPlay, then TutorialController.PlayGameScene.
        Also(SceneKit.Button("Play", welcome.transform, window, "OnPlay", "Play", 0f, -150f), tutorial, "PlayGameScene");
        window.windowWelcome = welcome;

        GameObject defeat = SceneKit.Go("Defeat", t);
        SceneKit.Label("Text", defeat.transform, "Time is up!", 0f, 150f);
        SceneKit.Button("Retry", defeat.transform, window, "OnRetry", "Retry", 0f, 0f);
        // Continue calls FcGame directly, not the window.
        SceneKit.Button("Continue", defeat.transform, game, "ContinueByVideoAds", "Continue (video)", 0f, -100f);
        window.windowDefeat = defeat;

        GameObject win = SceneKit.Go("Win", t);
        SceneKit.Label("Text", win.transform, "Well done!", 0f, 200f);
        // Four stat rows 50 apart, from y = 100 down to -50.
        window.labelTime = Stat(win.transform, "Time", 100f);
        window.labelLetters = Stat(win.transform, "Letters", 50f);
        window.labelWords = Stat(win.transform, "Words", 0f);
        window.labelSecs = Stat(win.transform, "Secs", -50f);
        SceneKit.Button("WinNext", win.transform, window, "OnWinButton", "Next", 0f, -150f);
        window.windowWin = win;

        welcome.SetActive(false);
        defeat.SetActive(false);
        win.SetActive(false);
        return window;
    }

    // A caption and the label that shows its value.
    static UILabel Stat(Transform parent, string caption, float y)
    {
        // The caption with a colon goes at x = -100, an empty value label at x = 100 on the same
        // row; only the value label is returned.
        SceneKit.Label(caption + "Caption", parent, caption + ":", -100f, y);
        return SceneKit.Label(caption, parent, "", 100f, y);
    }

    // A one-shot sound object (FcSounds), cloned for the voices and the lose sound.
    static GameObject SoundsPrefab()
    {
        // Built as a live object, then passed to MakePrefab; callers keep the object as a
        // template.
        GameObject go = new GameObject("Sounds");
        go.AddComponent<AudioSource>();
        FcSounds s = go.AddComponent<FcSounds>();
        s.promotions = SceneKit.Clips("Promotion", 3);
        s.failure = SceneKit.Clips("Failure", 2);
        s.timeReminder = SceneKit.Clips("Reminder", 2);
        s.fanfar = SceneKit.Clip("Fanfar", 2f);
        s.lose = SceneKit.Clip("Lose", 2f);
        EngineHost.MakePrefab(go);
        return go;
    }

    static GameObject ProposalPrefab()
    {
        GameObject go = new GameObject("Proposal");
        // The FcProposal's label is the UILabel on the same object.
        go.AddComponent<FcProposal>().label = go.AddComponent<UILabel>();
        EngineHost.MakePrefab(go);
        return go;
    }

    static Transform ScoreFxPrefab()
    {
        GameObject go = new GameObject("ScoreFx");
        go.AddComponent<ScoreFx>();
        // A half-second effect that waits to be played rather than starting when cloned.
        go.particleSystem.duration = 0.5f;
        go.particleSystem.playOnAwake = false;
        EngineHost.MakePrefab(go);
        return go.transform;
    }

    // A letter: its label, a tap collider and the tween that moves it and reports the end.
    static GameObject LetterPrefab(Transform scoreFx)
    {
        GameObject go = new GameObject("Letter");
        FcLetter letter = go.AddComponent<FcLetter>();
        letter.label = go.AddComponent<UILabel>();
        letter.colorNone = Color.white;
        letter.colorError = Color.red;
        // Colours for no state, a wrong letter and a right one: white, red and green.
        letter.colorCurrect = Color.green;
        letter.ScoreFx = scoreFx;
        TweenPosition tween = go.AddComponent<TweenPosition>();
        // A 0.3 s position tween; when it ends it calls FcLetter.OnTweenComplete.
        tween.duration = 0.3f;
        tween.onFinished.Add(new EventDelegate(letter, "OnTweenComplete"));
        go.AddComponent<BoxCollider>();
        EngineHost.MakePrefab(go);
        return go;
    }

    // The clip of each part at the path FcGame builds: one second of placeholder animation.
    static void GafClips()
    {
        // Two themes of ten parts give 20 clips; theme 1 part 4 is named them_1part_4 and
        // registered at AnimatedFlash/them_1part_4.
        for (int t = 0; t < 2; t++)
            for (int p = 0; p < 10; p++)
            {
                string name = "them_" + t + "part_" + p;
                GameObject go = new GameObject(name);
                GafBg bg = go.AddComponent<GafBg>();
                // 30 frames at 30 fps; the GAFMovieClip is fetched from the object after GafBg is
                // added.
                bg.GetComponent<GAF.Core.GAFMovieClip>().asset = new GAFAnimationAsset { name = name, frameCount = 30, frameRate = 30f };
                EngineHost.RegisterResource("AnimatedFlash/" + name, go);
            }
    }
}
