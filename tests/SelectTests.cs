/*
 * Plays the theme-select and shop scenes through the engine and checks what they show and where
 * taps lead. Each test rebuilds the engine with Open or TestKit.Start. It sets the static FcData
 * mode and any PlayerPrefs before the scene's first frame, then taps by name and steps frames with
 * TestKit.Wait. Card reads the counters of a theme card, Tappable asks whether a tap would find a
 * target, and EnterCode types the code the shop displays. Dispose restores FcData, which outlives
 * every scene, so later tests start in easy mode.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// "Scene Select" (the theme cards) and "Scene Shop" (price, sold text, child lock), played through their scenes.
public class SelectTests : System.IDisposable
{
    // FcData outlives the scenes: leave the default mode for the other tests.
    public void Dispose()
    {
        FcData.mode = FcData.Mode.easy;
        FcData.current = new FcDataCurrent();
    }

    /// <summary>
    /// Order matters here: the engine is reset first, then the mode, a fresh FcDataCurrent and the
    /// prefs are written, and only then does the scene load, so its first frame already sees them.
    /// </summary>
    static void Open(FcData.Mode mode, params (string key, int value)[] prefs)
    {
        TestKit.Reset();
        FcData.mode = mode;
        FcData.current = new FcDataCurrent();
        foreach (var p in prefs)
            PlayerPrefs.SetInt(p.key, p.value);
        Load("Scene Select");
    }

    static void Load(string scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Step(TestKit.Frame);
    }

    static GameObject Get(string name) { return EngineHost.ActiveObjects.FirstOrDefault(g => g.name == name); }

    static bool Tappable(string name) { return TestKit.Find(name) != null; }

    /// <summary>
    /// Themes are zero-based here while object names count from one, so Card(1) reads "Theme 2".
    /// </summary>
    static FcThemeChilds Card(int theme) { return Get("Theme " + (theme + 1)).GetComponent<FcTheme>().childs; }

    [Fact]
    public void CardsShowCounts_PartsOpenByProgress_PartStartsGame()
    {
        // Progress_0 = 3 opens only the first three parts of theme one; the second theme has no
        // progress, so it keeps its lock.
        Open(FcData.Mode.easy, ("Progress_0", 3));
        FcThemeChilds first = Card(0), second = Card(1);
        Assert.Equal(new[] { "10", "25", "104" }, new[] { first.lineParts.text, first.lineWords.text, first.lineLetters.text });
        Assert.Equal(new[] { "10", "25", "120" }, new[] { second.lineParts.text, second.lineWords.text, second.lineLetters.text });
        Assert.True(Tappable("Part 1-3") && !Tappable("Part 1-4") && !Tappable("Part 2-1"));
        Assert.True(Get("Lock 1") && Get("Lock 2") && !Get("Play 1") && !Get("Start 1"));
        FcPart done = Get("Part 1-1").GetComponent<FcPart>();
        TestKit.Wait(0.1f);
        // After 0.1 s the fade flag is cleared, and 0.6 s (24 frames) later the part must sit at
        // alpha 1.
        done.fade = false;   // a part that is not looping fades in to full alpha
        TestKit.Wait(0.6f);
        Assert.Equal(1f, done.GetComponent<UI2DSprite>().alpha);
        TestKit.NoErrors();

        TestKit.Tap("Part 1-3");
        // Part IDs are zero-based too, so "Part 1-3" selects theme 0, part 2.
        Assert.Equal((0, 2), (FcData.current.themeID, FcData.current.partID));
        TestKit.Wait(2);
        Assert.Equal("Scene Game", Application.loadedLevelName);
    }

    [Fact]
    public void Tournament_ShowsStartOrBestScore_AndStartsPartOne()
    {
        // Only the second theme has a stored tournament score, so the first card offers "Start"
        // and the second shows 120 with its line counters hidden.
        Open(FcData.Mode.tournament, ("ScoreTour_1", 120));
        Assert.Equal("Start", Card(0).tourScore.text);
        Assert.Equal("120", Card(1).tourScore.text);
        Assert.True(Card(0).lineContainer.gameObject.activeSelf && !Card(1).lineContainer.gameObject.activeSelf);
        Assert.True(Tappable("Start 2") && Tappable("Part 2-5") && !Get("Lock 2") && !Get("Play 2"));

        TestKit.Tap("Start 2");
        Assert.Equal((1, 0), (FcData.current.themeID, FcData.current.partID));
        TestKit.Wait(2);
        Assert.Equal("Scene Game", Application.loadedLevelName);
    }

    [Fact]
    public void InfoPopUp_ShowsThreeTimesPerMode_OnlyAfterTheModes()
    {
        Open(FcData.Mode.hard);
        Assert.Null(Get("InfoHard"));
        // FromSelectMode is set before each load, as when coming from the mode screen; the hint
        // shows on loads one to three but not on the fourth, and the plain Open before the loop
        // sets no flag and shows nothing.
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("FromSelectMode", 1); // as "Scene Select Mode" sets it
            Load("Scene Select");
            Assert.Equal(i < 3, Get("InfoHard") != null);
        }
        // The count is kept per mode, so easy mode still shows its own hint after hard mode has
        // used up its three.
        FcData.mode = FcData.Mode.easy;
        Load("Scene Select");
        Assert.NotNull(Get("InfoEasy"));
        TestKit.Tap("Close");
        Assert.Null(Get("InfoEasy"));
        TestKit.NoErrors();
    }

    [Fact]
    public void BackAndSettings_ReturnToTheModes()
    {
        Open(FcData.Mode.easy);
        FixiAnimationManager doors = Get("AnimationPanel").GetComponent<FixiAnimationManager>();
        int closed = 0;
        for (int i = 0; i < 2; i++)   // closing twice calls back twice; shown again they open again
        {
            doors.CloseDoors(() => closed++, null);
            TestKit.Wait(1);
            // Hiding and showing the panel again must reopen the doors, checked by the left door
            // being back within 0.1 of its target.
            doors.gameObject.SetActive(false);
            doors.gameObject.SetActive(true);
            TestKit.Wait(1);
            Assert.True(Vector3.Distance(doors.LeftTarget.position, doors.LeftDoor.transform.position) < 0.1f);
        }
        Assert.Equal(2, closed);
        TestKit.Tap("Back");
        TestKit.Wait(2);
        Assert.Equal("Scene Select Mode", Application.loadedLevelName);
        // Back reaches the mode screen without the options window, while Settings leads to the
        // same scene with it open.
        Assert.Null(Get("Options"));

        Load("Scene Select");
        TestKit.Tap("Settings");
        TestKit.Wait(2);
        Assert.Equal("Scene Select Mode", Application.loadedLevelName);
        Assert.NotNull(Get("Options")); // the settings window
        TestKit.NoErrors();
    }

    static void EnterCode(bool right)
    {
        string code = Get("Code").GetComponent<UILabel>().text;
        // A wrong code changes only the first digit to the next one, wrapping 9 and 0 to 1: "53"
        // becomes "63" and "93" becomes "13", so it never matches the shown code.
        if (!right)
            code = (char)('1' + (code[0] - '0') % 9) + code.Substring(1);
        foreach (char digit in code)
            TestKit.Tap(digit.ToString());
    }

    [Fact]
    public void ChildLock_OpensOnlyOnTheRightDigits()
    {
        TestKit.Start("Scene Shop");
        Assert.Null(Get("NoAds"));
        EnterCode(false);
        Assert.True(Get("ChildLock") && !Get("NoAds"));
        EnterCode(true);
        Assert.True(!Get("ChildLock") && Get("NoAds"));
    }

    [Fact]
    public void Shop_ShowsCataloguePrice_AndSoldTextOnceBought()
    {
        if (Unibiller.AllPurchasableItems == null)
            Unibiller.Initialise(); // the preloader's FcAdvertising does it
        TestKit.Start("Scene Shop");
        EnterCode(true);
        TestKit.Wait(0.1f);
        UILabel price = Get("Price").GetComponent<UILabel>();
        // The shop content only appears after the right code, and the label then holds the
        // catalogue price.
        Assert.Equal("75р.", price.text);
        Assert.True(Tappable("NoAds"));

        // Marking the purchase in PlayerPrefs while the scene runs is enough: within four frames
        // the price reads "Bought" and the button is no longer tappable.
        PlayerPrefs.SetInt(gConstants.BuyList[BuysEnum.buy_no_ads], 1);
        TestKit.Wait(0.1f);
        Assert.Equal("Bought", price.text);
        Assert.False(Tappable("NoAds"));
        TestKit.NoErrors();
    }
}
