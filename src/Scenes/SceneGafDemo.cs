/*
 * Builds the GAF demo scene: a scene controller, one custom resource loader and four clips side by
 * side. Each clip reports its live frame and play state through SceneDemoKit. The loader's
 * preloaded list holds the texture that the two normal clips name, while the two baked clips get a
 * loader type name and a separate texture name.
 */
using System.Collections.Generic;
using System.Reflection;
using GAF.Assets;
using GAF.Core;
using GAF.Demo;
using GAF.Objects;
using GAFInternal.Assets;
using GAFInternal.Core;
using GAFInternal.Objects;

// "GAF Demo": the four GAF players on placeholder assets (10 frames at 10 fps, one texture resource each);
// the normal ones load it through a GAFCustomResourceLoader, the baked ones through GAFCustomStaticResourceLoader.
public static class SceneGafDemo
{
    public static void Build()
    {
        SceneKit.Add<GAFSceneController>("GAFSceneController");
        GAFCustomResourceLoader loader = SceneKit.Add<GAFCustomResourceLoader>("GAFCustomResourceLoader");
        // A private [SerializeField] list: filled as the inspector does.
        var preloaded = (List<GAFTexturesResourceInternal>)typeof(GAFCustomResourceLoader)
            .GetField("PreloadedResources", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
        // Named demo_atlas, the texture listed by the two normal clips' assets.
        preloaded.Add(new GAFTexturesResource { name = "demo_atlas" });
        // The normal clips point at the loader object itself; the baked ones below get only a type
        // name.
        Clip<GAFMovieClip, GAFObjectsManager>("GAFMovieClip", -3f, false, "demo_atlas").customResourceDelegate.target = loader;
        Clip<GAFAnimator, GAFObjectsManager>("GAFAnimator", -1f, true, "demo_atlas").customResourceDelegate.target = loader;
        string type = typeof(GAFCustomStaticResourceLoader).FullName;
        // Baked clips are given the loader's full type name, so no instance is added for them.
        Clip<GAFBakedMovieClip, GAFBakedObjectsManager>("GAFBakedMovieClip", 1f, false, "baked_atlas").customResourceDelegate.targetType = type;
        Clip<GAFBakedAnimator, GAFBakedObjectsManager>("GAFBakedAnimator", 3f, true, "baked_atlas").customResourceDelegate.targetType = type;
    }

    /// <summary>
    /// T is a clip type running over manager type M; the constraint lets one helper set up normal
    /// and baked clips alike.
    /// </summary>
    static T Clip<T, M>(string name, float x, bool looped, string texture) where T : GAFMovieClipInternal<M> where M : GAFObjectsManagerBase
    {
        // Placed at x = -3, -1, 1 and 3, two units apart, with no parent.
        T clip = SceneKit.Add<T>(name, null, x);
        // Ten frames at 10 fps make a one-second animation on the single named texture.
        clip.asset = new GAFAnimationAsset { name = name, frameCount = 10, frameRate = 10f, textures = { texture } };
        clip.settings.looped = looped;
        clip.settings.playAutomatically = true;
        // The lambda is read again on every display, so it shows the current state, e.g.
        // GAFAnimator frame 4/10 playing.
        SceneDemoKit.Show(clip.transform, () => name + " frame " + clip.currentFrameNumber + "/" + clip.getFramesCount() + (clip.isPlaying() ? " playing" : " stopped"));
        return clip;
    }
}
