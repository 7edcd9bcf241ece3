// "DOTween Sequences": Sequences moves, turns and squashes its target.
public static class SceneDOTweenSequences
{
    public static void Build()
    {
        SceneKit.Add<GAFSceneController>("GAFSceneController");
        SceneKit.Add<Sequences>("Sequences").target = SceneDemoKit.Cube("Target", -2f);
    }
}
