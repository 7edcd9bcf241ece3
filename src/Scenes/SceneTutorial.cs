using GAF.Assets;
using GAF.Core;
using PathologicalGames;
using UnityEngine;

// "Scene Tutorial": the cartoon tutorial. A presenter says hello, three clips each scatter their
// sentence's letters and send a preview to the strip, seven more previews follow, then the frame
// shows them all and the scene returns to "Scene Select Mode". Skip appears after 6 s.
public static class SceneTutorial
{
    public static void Build()
    {
        Transform root = SceneKit.Add<UIRoot>("UI Root").transform;
        UITexture back = SceneKit.Add<UITexture>("Back", root);
        back.mainTexture = SceneKit.Texture("TutorialBack");
        UITexture back1 = SceneKit.Add<UITexture>("Back1", root);
        back1.mainTexture = SceneKit.Texture("TutorialBack1");
        back1.gameObject.SetActive(false);

        CartoonTutorialController tutorial = SceneKit.Add<CartoonTutorialController>("Tutorial", root);
        Transform t = tutorial.transform;
        tutorial.Back = back.gameObject;
        tutorial.Back1 = back1.gameObject;

        // Presenters: Nolik speaks Russian, Dedus English; only the chosen one is shown by Start.
        tutorial.Nolik = Clip("Nolik", t, 45, true, -400, 150).gameObject;
        tutorial.Dedus = Clip("Dedus", t, 45, true, -400, 150).gameObject;
        SceneKit.Label("Label", tutorial.Nolik.transform, "Nolik");
        SceneKit.Label("Label", tutorial.Dedus.transform, "Dedus");
        tutorial.Nolik.SetActive(false);
        tutorial.Dedus.SetActive(false);

        // Three clips of two seconds; the first is shown from the start, the others by their stage.
        tutorial.Video1 = Clip("Video1", t, 60, false, 0, 100);
        tutorial.Video2 = Clip("Video2", t, 60, false, 0, 100);
        tutorial.Video3 = Clip("Video3", t, 60, false, 0, 100);
        tutorial.Video2.gameObject.SetActive(false);
        tutorial.Video3.gameObject.SetActive(false);

        // The sentence, the area its letters scatter over (pixels, as the letters' pool) and the pool.
        tutorial.LabelWords1 = SceneKit.Label("LabelWords1", t, "", 0, 280);
        tutorial.TargetForLetters = SceneKit.Add<UIWidget>("TargetForLetters", root, 0, 50);
        tutorial.TargetForLetters.width = 900;
        tutorial.TargetForLetters.height = 400;
        tutorial.Prefab = SceneKit.Prefab("Letter");
        tutorial.Prefab.AddComponent<UILabel>();
        tutorial.Prefab.AddComponent<LetterAnimateController>();
        SceneKit.Add<SpawnPool>("Letters", root).poolName = "Letters";

        // Ten previews in the middle, each flying to its slot in the strip below, where a fantom
        // outlines it while it flies.
        GameObject[] previews = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            string n = "Preview" + (i + 1);
            UITexture preview = SceneKit.Add<UITexture>(n, t, 0, 50);
            preview.mainTexture = SceneKit.Texture(n);
            preview.enabled = false;
            PreviewMoveController move = preview.gameObject.AddComponent<PreviewMoveController>();
            float x = -450 + i * 100;
            move.TargetPreview = SceneKit.Go(n + " mini", t, x, -300);
            SceneKit.Label("Label", move.TargetPreview.transform, "preview " + (i + 1));
            move.TargetPreview.SetActive(false);
            UITexture fantom = SceneKit.Add<UITexture>(n + " fantom", t, x, -300);
            fantom.mainTexture = SceneKit.Texture("Fantom");
            fantom.enabled = false;
            move.FantomPreview = fantom.gameObject;
            previews[i] = preview.gameObject;
        }
        tutorial.Preview1 = previews[0];
        tutorial.Preview2 = previews[1];
        tutorial.Preview3 = previews[2];
        tutorial.Preview4 = previews[3];
        tutorial.Preview5 = previews[4];
        tutorial.Preview6 = previews[5];
        tutorial.Preview7 = previews[6];
        tutorial.Preview8 = previews[7];
        tutorial.Preview9 = previews[8];
        tutorial.Preview10 = previews[9];

        // The frame around the strip goes to the centre at the end and then leaves the tutorial.
        tutorial.Frame = SceneKit.Add<CompleteFrameAnimationTutorial>("Frame", t, 0, -300);
        tutorial.Frame.gameObject.AddComponent<UITexture>().mainTexture = SceneKit.Texture("Frame");
        tutorial.Frame.Tutorial = tutorial;

        tutorial.SkipButton = SceneKit.Button("SkipButton", root, tutorial, "SkipTutorial", null, 500, 300);
        tutorial.SkipButton.SetActive(false);

        SceneKit.Doors();
        SceneKit.Panels();
    }

    // A GAF clip of frames at 30 fps, played by GafBg; a presenter's plays by itself, looped.
    static GafBg Clip(string name, Transform parent, uint frames, bool loop, float x, float y)
    {
        GafBg bg = SceneKit.Add<GafBg>(name, parent, x, y);
        GAFMovieClip clip = bg.GetComponent<GAFMovieClip>();
        clip.asset = new GAFAnimationAsset { name = name, frameCount = frames, frameRate = 30f };
        clip.settings.looped = clip.settings.playAutomatically = loop;
        return bg;
    }
}
