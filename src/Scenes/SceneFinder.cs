/*
 * Builds the Finder scene: a panel with welcome and win texts, a DrgFinder with a DrgScore on the
 * same object, and two rows of sprite spots that the finder fills from four pictures. The panel's
 * target is the finder's object, and the finder and the score write to one shared label.
 */
using System.Collections.Generic;
using UnityEngine;

// "Finder": find the right pictures among wrong ones; the score counts down to the win text.
public static class SceneFinder
{
    public static void Build()
    {
        Transform ui = SceneKit.Add<UIRoot>("UI Root").transform;

        // The panel: welcome text at the start; target gets GoNext after a win is closed.
        DrgPanel panel = SceneKit.Add<DrgPanel>("Panel", ui, 0f, 300f);
        panel.labelWelcome = SceneKit.Label("Welcome", panel.transform, "Find the pictures!");
        panel.labelWin = SceneKit.Label("Win", panel.transform, "You found them all!");

        DrgFinder finder = SceneKit.Add<DrgFinder>("Finder", ui);
        DrgScore score = finder.gameObject.AddComponent<DrgScore>();
        panel.target = finder.gameObject;
        // One label shared by finder and score, placed just above the panel.
        finder.panelLabel = score.panelLabel = SceneKit.Label("PanelLabel", ui, "", 0f, 240f);
        score.scoreLabel = SceneKit.Label("Score", ui, "", 500f, 300f).gameObject;
        AudioSource click = SceneKit.Add<AudioSource>("SoundClick", ui);
        click.playOnAwake = false;
        click.clip = SceneKit.Clip("Click");
        score.soundClick = click.gameObject;
        score.textWin = "You win!";
        score.textLoose = "Wrong picture!";
        finder.prefabs = new List<Sprite>();
        foreach (string name in new[] { "cat", "dog", "ball", "car" })
            finder.prefabs.Add(SceneKit.Sprite(name));
        // Three right spots on the row y = 100 and six wrong ones on y = -100.
        finder.spawnsCurrect = Spawns("Right", 3, ui, 100f);
        finder.spawnsError = Spawns("Wrong", 6, ui, -100f);
    }

    static List<GameObject> Spawns(string name, int count, Transform ui, float y)
    {
        List<GameObject> spawns = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            // x = (i - 2.5) * 150 centres six spots: i = 0 gives -375 and i = 5 gives 375, so the
            // three right spots sit at -375, -225 and -75.
            GameObject go = SceneKit.Add<UI2DSprite>(name + " " + (i + 1), ui, (i - 2.5f) * 150f, y).gameObject;
            // The collider makes the spot hit-testable for taps, beside its DrgCollider.
            go.AddComponent<BoxCollider>();
            go.AddComponent<DrgCollider>();
            spawns.Add(go);
        }
        return spawns;
    }
}
