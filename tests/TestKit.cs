/*
 * Runs the real scenes on a fresh engine in fixed 1/40 s steps, taps objects by name or label
 * text, and collects the engine log so a test can assert that no line starting with "error:" was
 * written. Because the engine and Log are static, tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the play command does: a fresh engine, the real scenes, frames of 1/40 s.
public static class TestKit
{
    public const float Frame = 1f / 40;
    public static List<string> Log = new List<string>();

    public static void Start(string scene)
    {
        Reset();
        EngineHost.LoadScene(scene);
        EngineHost.Step(Frame);
    }

    public static void Reset()
    {
        EngineHost.PrefsFile = null;
        EngineHost.Reset();
        // A new list is made and EngineHost.Log is rebound to its Add, so each test sees only its
        // own lines.
        Log = new List<string>();
        EngineHost.Log = Log.Add;
        GameScenes.RegisterAll();
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames with at least one: 0.1 s is 4 frames, 2 s is 80, and 0 still
        // steps once.
        for (int i = Mathf.Max(1, Mathf.RoundToInt(seconds / Frame)); i > 0; i--)
            EngineHost.Step(Frame);
    }

    static string Text(GameObject go)
    {
        UILabel label = go.GetComponentInChildren<UILabel>();
        return label != null ? label.text : null;
    }

    // The tappable object of that name, or whose label shows that text.
    public static GameObject Find(string nameOrText)
    {
        List<GameObject> all = UICamera.Tappables().ToList();
        // An exact name match wins over label text, even when another object showing that text
        // comes first.
        return all.FirstOrDefault(g => g.name == nameOrText) ?? all.FirstOrDefault(g => Text(g) == nameOrText);
    }

    public static void Tap(string nameOrText)
    {
        GameObject go = Find(nameOrText);
        Assert.True(go != null, "nothing to tap: " + nameOrText);
        UICamera.Tap(go);
        // One frame follows the tap so its handlers have run before the test looks.
        EngineHost.Step(Frame);
    }

    public static IEnumerable<string> Labels()
    {
        return EngineHost.ActiveObjects.SelectMany(g => g.GetComponents<UILabel>()).Where(l => l.enabled).Select(l => l.text);
    }

    public static void NoErrors()
    {
        Assert.DoesNotContain(Log, l => l.StartsWith("error:"));
    }
}
