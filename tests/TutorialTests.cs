/*
 * Plays the tutorial scene frame by frame in English and Russian. It checks the presenter, the
 * hello sound, the letters of the first sentence, the final previews and frame, and the skip
 * button. State is read from the active objects, the "Letters" pool and the engine log that
 * TestKit collects.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

// "Scene Tutorial": the cartoon tutorial played through its scene.
public class TutorialTests
{
    static GameObject Shown(string name) { return EngineHost.ActiveObjects.FirstOrDefault(g => g.name == name); }

    [Fact]
    public void Tutorial_PresenterClipsLettersPreviewsFrame_ReturnsToSelectMode()
    {
        // English shows Dedus and Russian shows Nolik, and each presenter is gone once the hello
        // sound ends by 1.5 s.
        Localization.language = "English";
        TestKit.Start("Scene Tutorial");
        Assert.NotNull(Shown("Dedus"));
        Assert.Null(Shown("Nolik"));
        TestKit.Wait(1.5f);
        Assert.Contains("sound: hello_en", TestKit.Log);
        Assert.Null(Shown("Dedus"));   // stops when the hello ends

        // The first clip plays, then its sentence's letters lie scattered over the target area.
        TestKit.Wait(2.5f);
        Assert.Equal(" ", Shown("LabelWords1").GetComponent<UILabel>().text);
        Transform pool = PoolManager.Pools["Letters"].transform;
        // Only active pool children count: their texts joined in child order must spell the first
        // localized sentence, and more than ten distinct positions shows they are scattered.
        var letters = Enumerable.Range(0, pool.childCount).Select(pool.GetChild).Where(l => l.gameObject.activeSelf).ToList();
        Assert.Equal(Localization.Get("GameText_0_part_0_str_0"), string.Concat(letters.Select(l => l.GetComponent<UILabel>().text)));
        Assert.True(letters.Select(l => l.localPosition).Distinct().Count() > 10);

        // Played on until the scene changes: the last frame shows ten previews and the centred frame.
        int previews = 0;
        Vector3 framePos = Vector3.one, frameScale = Vector3.one;
        // Values are read before each step, so when a step changes the scene they still hold the
        // tutorial's last frame; the 40 s limit stops the loop if the scene never changes.
        while (Application.loadedLevelName == "Scene Tutorial" && Time.time < 40f)
        {
            previews = Enumerable.Range(1, 10).Count(i => Shown("Preview" + i + " mini") != null);
            framePos = Shown("Frame").transform.position;
            frameScale = Shown("Frame").transform.localScale;
            EngineHost.Step(TestKit.Frame);
        }
        Assert.Equal(10, previews);
        Assert.True(framePos == Vector3.zero && frameScale == new Vector3(1.5f, 1.5f, 1.5f));
        // Each clip logs "Hi3", so three entries mean three clips played.
        Assert.Equal(3, TestKit.Log.Count(l => l == "Hi3"));   // three clips played
        Assert.Equal("Scene Select Mode", Application.loadedLevelName);
        TestKit.NoErrors();
    }

    [Fact]
    public void Tutorial_RussianShowsNolik_SkipAppearsAfterSixSecondsAndLeaves()
    {
        try
        {
            TestKit.Reset();
            Localization.language = "Russian";
            PlayerPrefs.SetString("Language", "Russian");
            EngineHost.LoadScene("Scene Tutorial");
            EngineHost.Step(TestKit.Frame);
            Assert.NotNull(Shown("Nolik"));
            Assert.Null(Shown("Dedus"));
            TestKit.Wait(1.5f);
            Assert.Contains("sound: hello_ru", TestKit.Log);
            Assert.Null(Shown("Nolik"));

            // Steps until a SkipButton is tappable, up to 10 s; it must appear between 6 and 6.1
            // s, a window of about four frames.
            while (TestKit.Find("SkipButton") == null && Time.time < 10f)
                EngineHost.Step(TestKit.Frame);
            Assert.InRange(Time.time, 6f, 6.1f);
            TestKit.Tap("SkipButton");
            TestKit.Wait(1);
            Assert.Equal("Scene Select Mode", Application.loadedLevelName);
            TestKit.NoErrors();
        }
        finally
        {
            // Localization.language is static, so English is restored even when an assertion
            // fails.
            Localization.language = "English";
        }
    }
}
