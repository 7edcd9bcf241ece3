using System.Collections.Generic;
using UnityEngine;

// "Letters Prototype": tap a word's letters into its slots; the panel's Close moves to the next word.
public static class SceneLettersPrototype
{
    public static void Build()
    {
        Transform ui = SceneKit.Add<UIRoot>("UI Root").transform;
        FCController controller = SceneKit.Add<FCController>("Controller", ui);
        controller.words = new List<string> { "КОТ", "ЛИСА" };
        controller.chars = new List<FCCharNew>();
        controller.slots = new List<GameObject>();
        // 20 letters and slots, as many as the controller's word buffer (UnselectRed walks all 20);
        // those past the word's length are hidden. The controller places the letters.
        for (int i = 0; i < 20; i++)
        {
            controller.slots.Add(SceneKit.Add<UI2DSprite>("Slot " + (i + 1), ui, (i % 10 - 4.5f) * 100f, 250f - i / 10 * 100f).gameObject);
            FCCharNew letter = SceneKit.Add<UILabel>("Letter " + (i + 1), ui).gameObject.AddComponent<FCCharNew>();
            letter.gameObject.AddComponent<BoxCollider>();
            letter.chars = controller;
            controller.chars.Add(letter);
        }

        // The controller's three labels (its code never writes them): the win text stays hidden.
        FCPanel panel = SceneKit.Add<FCPanel>("Panel", ui, 0f, -250f);
        panel.chars = controller;
        controller.labelWelcome = SceneKit.Label("Welcome", panel.transform, "Tap the letters into the slots", 0f, 60f);
        controller.labelWord = SceneKit.Label("Word", ui, "Word:", -600f, 250f);
        controller.labelWin = SceneKit.Label("Win", panel.transform, "Well done!", 0f, 60f);
        controller.labelWin.enabled = false;
        SceneKit.Button("Close", panel.transform, panel, "CutsomDeActivate", "Close");
    }
}
