using System;
using UnityEngine;

// What the demo scenes share: a cube (collider and renderer, as Unity's primitive) and a label that shows
// each frame what the screen would draw of an object (its place, a GAF frame), so the console can see it.
public static class SceneDemoKit
{
    public static Transform Cube(string name, float x, float y = 0f)
    {
        Transform t = SceneKit.Go(name, null, x, y).transform;
        t.gameObject.AddComponent<BoxCollider>();
        t.gameObject.AddComponent<MeshRenderer>();
        Show(t, () => name + " at " + t.position + " rot " + t.rotation.eulerAngles + " scale " + t.localScale);
        return t;
    }

    public static void Show(Transform parent, Func<string> text)
    {
        SceneKit.Label("Readout", parent).gameObject.AddComponent<DemoReadout>().text = text;
    }
}

public class DemoReadout : MonoBehaviour
{
    [NonSerialized] public Func<string> text;

    void LateUpdate() { GetComponent<UILabel>().text = text(); }
}
