// "DOTween Basics": Basics moves cube A and cube B back and forth.
public static class SceneDOTweenBasics
{
    public static void Build()
    {
        SceneKit.Add<GAFSceneController>("GAFSceneController");
        Basics basics = SceneKit.Add<Basics>("Basics");
        basics.cubeA = SceneDemoKit.Cube("Cube A", -1f);
        basics.cubeB = SceneDemoKit.Cube("Cube B", 1f, -1f);
    }
}
