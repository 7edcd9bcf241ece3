/*
 * Runs FcData's and FcGameData's progress, score and pop-up rules straight against PlayerPrefs,
 * with no scene loaded. xUnit builds a fresh instance for every test. The constructor resets
 * TestKit and swaps in SceneKit's themes. Dispose puts back the themes, mode, selection and
 * old-store indices, because these statics are shared with the other test classes.
 */
using UnityEngine;
using Xunit;

// The progress, score and pop-up rules of FcData (and the old store FcGameData) that the jobs rest on.
public class DataTests : System.IDisposable
{
    /// <summary>
    /// Read before the constructor replaces FcData.themes, so that Dispose can restore the real
    /// array.
    /// </summary>
    readonly FcDataTheme[] themes = FcData.themes;

    public DataTests()
    {
        TestKit.Reset();
        FcData.themes = SceneKit.Themes();
    }

    public void Dispose()
    {
        FcData.mode = FcData.Mode.easy;
        FcData.current = new FcDataCurrent();
        FcData.themes = themes;
        FcGameData.theme = FcGameData.part = -1;
    }

    static void Part(int theme, int part) { FcData.current = new FcDataCurrent { themeID = theme, partID = part }; }

    [Fact]
    public void FirstThemeOpen_SecondLockedUntilOpenLevels()
    {
        Assert.Equal(new[] { 1, 0 }, new[] { FcData.GetProgress(0), FcData.GetProgress(1) });
        PlayerPrefs.SetInt("OpenLevels", 1);
        Assert.Equal(1, FcData.GetProgress(1));
    }

    [Fact]
    public void ProgressGrowsOnlyWhenTheLastOpenPartIsWon()
    {
        PlayerPrefs.SetInt("Progress_1", 10);
        // With progress 10 the open edge is part 9. Winning part 8 leaves the progress at 10, and
        // winning part 9 raises it to 11.
        Part(1, 8);
        FcData.AddProgress(1);   // a replay inside
        int inside = FcData.GetProgress(1);
        Part(1, 9);
        FcData.AddProgress(1);   // the edge: the last part completes the theme
        Assert.Equal(new[] { 10, 11 }, new[] { inside, FcData.GetProgress(1) });
    }

    [Fact]
    public void PartAndTournamentScoresKeepTheirBest()
    {
        Part(1, 2);
        foreach (string s in new[] { "30", "50", "40" })
            FcData.SetScore(s);
        FcData.mode = FcData.Mode.tournament;
        foreach (string s in new[] { "90", "70" })
            FcData.SetScore(s);
        // The best of 30, 50 and 40 is 50 for part 2. The tournament best, 90, is kept per theme,
        // and theme 0, never scored, gives an empty string.
        Assert.Equal(new[] { "50", "90", "" }, new[] { FcData.GetScorePart(1, 2), FcData.GetScoreTournament(1), FcData.GetScoreTournament(0) });
    }

    [Fact]
    public void CartoonAfterTheLastPart_CompleteOnceWhenEveryThemeIsDone()
    {
        Part(1, 8);
        bool before = FcData.GetPopUpMult();
        Part(1, 9);
        Assert.True(FcData.GetPopUpMult() && !before);

        int last = FcData.themes.Length - 1;
        for (int t = 0; t < last; t++)
            PlayerPrefs.SetInt("Progress_" + t, 11);
        Assert.False(FcData.GetPopUpComplete());
        PlayerPrefs.SetInt("Progress_" + last, 11);
        // Once the last theme reaches 11, the first call reports completion and the second reports
        // false, so the pop-up shows only once.
        Assert.Equal(new[] { true, false }, new[] { FcData.GetPopUpComplete(), FcData.GetPopUpComplete() });
    }

    [Fact]
    public void OldStore_FirstThemeStartsAtOne_GrowsFromTheLastOpenPartUpToTen()
    {
        FcGameData.theme = 1;
        int second = FcGameData.GetThemeProgress();
        FcGameData.theme = 0;
        int first = FcGameData.GetThemeProgress();
        FcGameData.part = 0;
        int edge = FcGameData.AddThemeProgress();
        int inside = FcGameData.AddThemeProgress();
        PlayerPrefs.SetInt("theme_0", 10);
        FcGameData.part = 9;
        // Theme 1 starts at 0 and theme 0 at 1. With progress 1, part 0 is the edge and raises it
        // to 2, and the repeat is then inside and keeps 2. At 10, part 9 still gives 10, the
        // ceiling.
        Assert.Equal(new[] { 0, 1, 2, 2, 10 }, new[] { second, first, edge, inside, FcGameData.AddThemeProgress() });
    }
}
