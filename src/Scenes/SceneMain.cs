using UnityEngine;

// "Main" of the GAF demos: a button per demo scene; the demo scenes' GAFSceneController brings a tap back here.
public static class SceneMain
{
    public static void Build()
    {
        GAFSceneController controller = SceneKit.Add<GAFSceneController>("GAFSceneController");
        float y = 1f;
        foreach (string scene in new[] { "GAF Demo", "DOTween Basics", "DOTween Sequences" })
            SceneKit.Button(scene, null, null, null, scene, 0f, y -= 0.5f)
                .AddComponent<UIButton>().onClick.Add(new EventDelegate(controller, "RunDemoScene", scene));
    }
}
