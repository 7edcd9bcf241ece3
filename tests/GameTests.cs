/*
 * Plays rounds of the word game through taps and TestKit's clock, then checks the windows,
 * letters, sounds, labels and saved results the scene produces. Each test first sets FcData's mode
 * and current theme and part, then starts the scene, so those statics are the round's input.
 * Dispose resets them because every test class shares them. The helpers find components by type
 * through Object.FindObjectsOfType, and letters by their label text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// "Scene Game": a round played through the scene, as FcTheme/FcPart start it.
public class GameTests : System.IDisposable
{
    // Leaves the shared selection as it was for the other tests.
    public void Dispose()
    {
        FcData.mode = FcData.Mode.easy;
        FcData.current = new FcDataCurrent();
    }

    static void Start(FcData.Mode mode, int part = 0)
    {
        FcData.mode = mode;
        FcData.current = new FcDataCurrent { themeID = 0, partID = part };
        TestKit.Start("Scene Game");
        TestKit.Wait(0.5f);
    }

    static T[] All<T>() where T : Component { return (T[])Object.FindObjectsOfType(typeof(T)); }
    static T One<T>() where T : Component { return All<T>().FirstOrDefault(); }
    static FcWindow Window { get { return One<FcWindow>(); } }
    static FcLetter Letter(string text) { return All<FcLetter>().First(l => l.label.text == text); }
    static bool Playing(string clip) { return All<FcSounds>().Any(s => s.audio.isPlaying && s.audio.clip.name.StartsWith(clip)); }

    // Taps the word's letters in order and waits until it has flown to its sentence.
    static void Type(string word)
    {
        foreach (char c in word)
            TestKit.Tap(c.ToString());
        TestKit.Wait(1.6f);
    }

    static void Round(params string[] words)
    {
        foreach (string word in words)
        {
            // The welcome window can come back between words, as it does in easy mode and in hard
            // mode with tips off, so Play is tapped only while it is up.
            if (Window.windowWelcome.activeSelf)
                TestKit.Tap("Play");
            Type(word);
        }
    }

    [Fact]
    public void EasyRoundFillsTheSlotsShowsEachWordAndWins()
    {
        Start(FcData.Mode.easy);
        Assert.True(Window.windowWelcome.activeSelf);
        TestKit.Tap("Play");
        TestKit.Tap("c");
        FcLetter c = Letter("c");
        Vector3 slot = One<FcLetters>().slots[0].transform.localPosition;
        // The tap only starts the flight: the tween's target already equals slot 0, and 0.4 s
        // later the letter is there.
        Assert.True(Vector3.Distance(slot, c.GetComponent<TweenPosition>().to) < 0.01f);
        Assert.Contains("sound: Stamp_sound", TestKit.Log);
        Assert.NotNull(One<ScoreFx>());
        TestKit.Wait(0.4f);
        Assert.True(Vector3.Distance(slot, c.transform.localPosition) < 0.01f);
        Assert.Equal(Current.current, c.current);

        TestKit.Tap("a");
        TestKit.Tap("t");
        TestKit.Wait(0.4f);
        // Once all three letters are placed they move under dropToContainer. After 1.2 s more, the
        // word shows green in its sentence and the counter reads 1/3.
        Assert.Same(One<FcLetters>().dropToContainer, c.transform.parent);
        TestKit.Wait(1.2f);
        Assert.Contains("The [66FF66]cat[-] sleeps on the mat. ", TestKit.Labels());
        Assert.Contains("1/3", TestKit.Labels());
        Assert.True(Window.windowWelcome.activeSelf);

        Round("dog", "cow");
        GafBg clip = One<GafBg>();
        // After the third word the GafBg clip plays first, and the win window waits about a second
        // for it.
        Assert.True(clip.IsRun);
        Assert.False(Window.windowWin.activeSelf);
        TestKit.Wait(1f);
        Assert.False(clip.IsRun);
        Assert.True(Window.windowWin.activeSelf);
        // cat, dog and cow give 9 letters and 3 words. The seconds label is the timer's elapsed
        // time divided by those 9 letters, to one decimal place.
        Assert.Equal(new[] { "9", "3" }, new[] { Window.labelLetters.text, Window.labelWords.text });
        Assert.Matches("^00:0[1-9]$", Window.labelTime.text);
        Assert.Equal((One<FcTimer>().GetPass() / 9).ToString("0.0"), Window.labelSecs.text);

        TestKit.Tap("Next");
        // Next saves the part score, 45 here, and raises theme 0's progress from 1 to 2 before
        // Select loads.
        Assert.Equal("45", FcData.GetScorePart(0, 0));
        Assert.Equal(2, PlayerPrefs.GetInt("Progress_0"));
        Assert.Equal("Scene Select", Application.loadedLevelName);
        TestKit.NoErrors();
    }

    [Fact]
    public void AfterTheThemesLastPartTheVideoPopupShows()
    {
        Start(FcData.Mode.easy, 9);
        Round("rabbit", "owl");
        TestKit.Wait(1.2f);
        TestKit.Tap("Next");
        // Part 9 is the theme's last, so Next shows the video pop-up and stays in the scene. Only
        // closing the pop-up moves on.
        Assert.True(One<FcGame>().VideoPopUP.activeSelf);
        Assert.Equal("Scene Game", Application.loadedLevelName);
        TestKit.Tap("VideoClose");
        Assert.Equal("Scene Select", Application.loadedLevelName);
    }

    [Fact]
    public void WrongLettersTurnRedAndFlyBackOnceTheSlotsAreFull()
    {
        Start(FcData.Mode.easy);
        TestKit.Tap("Play");
        TestKit.Tap("c");
        TestKit.Tap("t");
        TestKit.Wait(0.4f);
        FcLetter c = Letter("c"), t = Letter("t"), a = Letter("a");
        FcLetters letters = One<FcLetters>();
        // t, tapped second, lands in slot 1 where the word wants a, so it turns red.
        Assert.Equal(Color.red, t.label.color);
        Assert.True(Vector3.Distance(letters.slots[1].transform.localPosition, t.transform.localPosition) < 0.01f);

        TestKit.Tap("a");
        TestKit.Wait(0.4f);
        // Filling the third slot judges the word. The right c stays current in slot 0. The wrong t
        // and a go back to none, away from every slot, with the Failure sound, and only the
        // returned letters can be tapped again.
        Assert.Equal(new[] { Current.current, Current.none, Current.none }, new[] { c.current, t.current, a.current });
        Assert.True(Vector3.Distance(letters.slots[0].transform.localPosition, c.transform.localPosition) < 0.01f);
        Assert.True(letters.slots.All(s => t.GetComponent<TweenPosition>().to != s.transform.localPosition));
        Assert.True(Playing("Failure"));
        Assert.True(UICamera.IsTappable(t.gameObject) && !UICamera.IsTappable(c.gameObject));

        // After one short wait only o and x exist, so the rebuild must neither keep nor reuse the
        // three old letters.
        letters.word = "ox";   // a shorter word while the old letters still count as children
        TestKit.Wait(0.1f);
        Assert.Equal(new[] { "o", "x" }, All<FcLetter>().Select(l => l.label.text).OrderBy(s => s));
        TestKit.NoErrors();
    }

    [Fact]
    public void WithoutACurrentThemeTheDoorsCloseAndSelectOpens()
    {
        FcData.current = new FcDataCurrent { themeID = 99 };
        TestKit.Start("Scene Game");
        // Theme 99 does not exist, so the scene closes its doors and loads Select within 2 s
        // without logging errors.
        TestKit.Wait(2);
        Assert.Equal("Scene Select", Application.loadedLevelName);
        TestKit.NoErrors();
    }

    [Fact]
    public void HardModeHidesTheSlotLettersAndWelcomesEachWordWithTipsOff()
    {
        Start(FcData.Mode.hard);
        FcData.EnableTips = false;
        Assert.Equal(3, All<FcLetter>().Length);
        // Hard mode leaves the slots without their letter hints, and only the word's three letters
        // are on the board.
        Assert.All(One<FcLetters>().slots, s => Assert.Equal("", s.GetComponentInChildren<UILabel>().text));
        Round("cat");
        Assert.True(Window.windowWelcome.activeSelf);

        FcData.EnableTips = true;
        Round("dog");
        // With tips on, the next word starts straight away and the timer keeps running.
        Assert.False(Window.windowWelcome.activeSelf);
        Assert.True(One<FcTimer>().started);
    }

    [Fact]
    public void TournamentAsksForAnAdAndRunsThePartsInOneSceneToTheWin()
    {
        Start(FcData.Mode.tournament, 8);
        Assert.Contains("UnityAds: video shows (defaultZone)", TestKit.Log);
        Round("soap", "cup", "toys");
        TestKit.Wait(1.2f);
        Assert.Equal(9, FcData.current.partID);
        // After part 8's three words, the same scene moves on to part 9 and shows its sentence
        // with the word hidden as one dash per letter.
        Assert.Contains("The [FF6666]------[-] likes sweet carrots. ", TestKit.Labels());
        Assert.True(One<FcTimer>().started);
        Assert.False(Window.windowWelcome.activeSelf);

        Round("rabbit", "owl");
        TestKit.Wait(1.2f);
        Assert.True(Window.windowWin.activeSelf);
        // Across both parts, soap, cup, toys, rabbit and owl give 4+3+4+6+3 = 20 letters and 5
        // words. The final score becomes theme 0's tournament best.
        Assert.Equal(new[] { "20", "5" }, new[] { Window.labelLetters.text, Window.labelWords.text });
        Assert.Equal(ScoreController.Score.ToString(), FcData.GetScoreTournament(0));
        TestKit.NoErrors();
    }

    [Fact]
    public void TimeRunsOutThenRetryAddsTenSecondsAndAVideoResumesTheRound()
    {
        Start(FcData.Mode.easy);
        TestKit.Tap("Play");
        TestKit.Wait(61f);
        // 61 s outruns the round's limit, which shows defeat and counts one restart in
        // PlayerPrefs.
        Assert.True(Window.windowDefeat.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Restarted"));
        Assert.True(Playing("Lose"));

        FcGame old = One<FcGame>();
        TestKit.Tap("Retry");
        Assert.NotSame(old, One<FcGame>());
        // Retry builds a new game whose limit is 70, ten seconds more than before.
        Assert.Equal(70f, One<FcTimer>().timeMax);

        TestKit.Tap("Play");
        TestKit.Wait(71f);
        TestKit.Tap("Continue");
        // The 5.1 s wait covers the video, after which the same round resumes with its timer
        // started.
        TestKit.Wait(5.1f);
        Assert.False(Window.windowDefeat.activeSelf);
        Assert.True(One<FcTimer>().started);
        Assert.Equal(30f, One<FcTimer>().timeMax);   // no restart bonus on a continue
        TestKit.NoErrors();
    }

    [Fact]
    public void PauseStopsTimeRemindersComeAtTwoThirdsAndOneThirdRestartAndHomeLoadScenes()
    {
        Start(FcData.Mode.easy);
        TestKit.Tap("Play");
        FcTimer timer = One<FcTimer>();
        TestKit.Tap("Pause");
        float left = timer.timeCurrent;
        TestKit.Wait(1f);
        // While paused, a whole second of frames leaves the timer's reading unchanged.
        Assert.Equal(left, timer.timeCurrent);
        Assert.True(One<FcGame>().PausePanel.activeSelf);
        TestKit.Tap("UnPause");
        Assert.Equal(1f, Time.timeScale);

        // The timer value at which each new reminder voice starts.
        List<float> heard = new List<float>();
        HashSet<FcSounds> seen = new HashSet<FcSounds>();
        // Each FcSounds enters seen only once, so heard records the timer's reading on the first
        // frame a reminder clip is found. Two reminders are expected, near 39.5 and 19.7 s left.
        for (int i = 0; i < 45 * 40; i++)
        {
            EngineHost.Step(TestKit.Frame);
            foreach (FcSounds s in All<FcSounds>())
                if (s.audio.clip != null && s.audio.clip.name.StartsWith("Reminder") && seen.Add(s))
                    heard.Add(timer.timeCurrent);
        }
        Assert.Equal(2, heard.Count);
        Assert.InRange(heard[0], 39.4f, 39.6f);
        Assert.InRange(heard[1], 19.6f, 19.8f);

        FcGame game = One<FcGame>();
        TestKit.Tap("Pause");
        TestKit.Tap("Restart");
        TestKit.Wait(1f);
        // Restart is logged to Flurry with theme and part as the name 0_0, and the game is
        // rebuilt.
        Assert.Contains("Flurry: restart simple {name=0_0}", TestKit.Log);
        Assert.NotSame(game, One<FcGame>());
        TestKit.Wait(0.5f);
        TestKit.Tap("Pause");
        TestKit.Tap("Home");
        TestKit.Wait(1f);
        Assert.Equal("Scene Select", Application.loadedLevelName);
        TestKit.NoErrors();
    }
}
