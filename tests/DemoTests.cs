/*
 * Drives the demo scenes through TestKit's clock and taps, then checks where their objects end up.
 * Main's menu is judged by the loaded scene name after each tap. The GAF players are judged by
 * their loaders, the errors in the log and their frame numbers over time. The two DOTween scenes
 * are judged by positions, rotations and scales sampled at fixed moments.
 */
using System.Linq;
using GAF.Core;
using GAF.Demo;
using GAF.Objects;
using UnityEngine;
using Xunit;

// The GAF demo scenes: Main's menu, the four GAF players and the two DOTween demos.
public class DemoTests
{
    /// <summary>
    /// Passes when the two points are within 0.1 units of each other, and the failure message shows
    /// both.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.1f, expected + " vs " + actual);
    }

    [Fact]
    public void MainRunsEachDemoAndAnyTapThereReturns()
    {
        TestKit.Start("Main");
        foreach (string scene in new[] { "GAF Demo", "DOTween Basics", "DOTween Sequences" })
        {
            TestKit.Tap(scene);
            TestKit.Wait(0.1f);
            Assert.Equal(scene, Application.loadedLevelName);
            // The first tappable object in each demo is used as its way back, and any of them is
            // expected to return to Main.
            UICamera.Tap(UICamera.Tappables().First());
            TestKit.Wait(0.1f);
            Assert.Equal("Main", Application.loadedLevelName);
        }
    }

    [Fact]
    public void GafDemoPlaysEachClipWithTexturesThroughTheLoaders()
    {
        TestKit.Start("GAF Demo");
        var movie = GameObject.Find("GAFMovieClip").GetComponent<GAFMovieClip>();
        var animator = GameObject.Find("GAFAnimator").GetComponent<GAFAnimator>();
        var bakedMovie = GameObject.Find("GAFBakedMovieClip").GetComponent<GAFBakedMovieClip>();
        var bakedAnimator = GameObject.Find("GAFBakedAnimator").GetComponent<GAFBakedAnimator>();
        // The normal players' texture is the loader's own; the static loader is asked once per baked player
        // and, as its code says, refuses outside the editor: those are the only errors.
        var texture = GameObject.Find("GAFCustomResourceLoader").GetComponent<GAFCustomResourceLoader>().getResource("demo_atlas");
        Assert.NotNull(texture);
        Assert.Same(texture, movie.resources.Single());
        Assert.Same(texture, animator.resources.Single());
        Assert.Empty(bakedMovie.resources);
        var errors = TestKit.Log.Where(l => l.StartsWith("error:")).ToList();
        // Two baked players, each getting one refusal and one missing baked_atlas, give exactly 2
        // × 2 errors.
        Assert.Equal(4, errors.Count);
        Assert.Equal(2, errors.Count(l => l.Contains("GAFCustomStaticResourceLoader::getResource")));
        Assert.Equal(2, errors.Count(l => l.Contains("texture resource not found: baked_atlas")));
        Assert.NotNull(movie.GetComponentInChildren<GAFObject>());
        Assert.NotNull(bakedAnimator.GetComponentInChildren<GAFBakedObjectController>().bakedObject);
        // 10 frames at 10 fps: half-way after 0.5 s; then the single ones stop at their end, the looped ones go round.
        TestKit.Wait(0.5f);
        // At 10 fps, 0.5 s is frame 5, and the range up to 7 leaves two frames of slack.
        Assert.All(new uint[] { movie.currentFrameNumber, animator.currentFrameNumber, bakedMovie.currentFrameNumber, bakedAnimator.currentFrameNumber },
            f => Assert.InRange(f, 5u, 7u));
        TestKit.Wait(1f);
        // After 1.5 s in all, the single-play clips sit on their last frame, 10, and have stopped.
        // The looped animators have wrapped below 10 and still play.
        Assert.True(movie.currentFrameNumber == 10 && !movie.isPlaying() && bakedMovie.currentFrameNumber == 10 && !bakedMovie.isPlaying());
        Assert.True(animator.currentFrameNumber < 10 && animator.isPlaying() && bakedAnimator.currentFrameNumber < 10 && bakedAnimator.isPlaying());
    }

    [Fact]
    public void BasicsCubesMoveAndYoyo()
    {
        TestKit.Start("DOTween Basics");
        Transform a = GameObject.Find("Cube A").transform, b = GameObject.Find("Cube B").transform;
        Vector3 a0 = a.position, b0 = b.position, step = new Vector3(-2f, 2f, 0f);
        // Sampled just before each full second, so every check lands at a turning point: moved by
        // (−2, 2, 0) at about 1 s, back at 2 s, and moved again at 3 s.
        TestKit.Wait(0.975f);
        Near(a0 + step, a.position);
        Near(b0 + step, b.position);
        TestKit.Wait(1f);
        Near(a0, a.position);
        Near(b0, b.position);
        TestKit.Wait(1f);
        Near(a0 + step, a.position);
        Near(b0 + step, b.position);
    }

    [Fact]
    public void SequencesTargetMovesTurnsSquashesAndYoyosFourTimes()
    {
        TestKit.Start("DOTween Sequences");
        Transform t = GameObject.Find("Target").transform;
        Vector3 p0 = t.position;
        // The timeline is checked at about 1, 2, 4, 6 and 9 s. The target moves 2 right at height
        // 2 and turns to 135° on y, then reaches 4 right squashed to y 0.2. It returns to the
        // start at full scale, goes out to 4 right again and comes back.
        TestKit.Wait(0.975f);
        Near(new Vector3(p0.x + 2f, 2f, 0f), t.position);
        Near(new Vector3(0f, 135f, 0f), t.rotation.eulerAngles);
        TestKit.Wait(1f);
        Near(new Vector3(p0.x + 4f, 2f, 0f), t.position);
        Near(new Vector3(1f, 0.2f, 1f), t.localScale);
        TestKit.Wait(2f);
        Near(p0, t.position);
        Near(Vector3.one, t.localScale);
        TestKit.Wait(2f);
        Near(new Vector3(p0.x + 4f, 2f, 0f), t.position);
        TestKit.Wait(3f);
        Near(p0, t.position);
        TestKit.NoErrors();
    }
}
