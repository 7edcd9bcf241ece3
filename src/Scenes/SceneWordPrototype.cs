using UnityEngine;

// "Word Prototype": letters shown at their 3D anchors fill the word's slots in tap order.
public static class SceneWordPrototype
{
    public static void Build()
    {
        Camera camera = SceneKit.Add<Camera>("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Transform ui = SceneKit.Add<UIRoot>("UI Root").transform;

        FCWord word = SceneKit.Add<FCWord>("Word", ui);
        word.word = "КОТ";
        for (int i = 0; i < 3; i++)
            word.slots.Add(SceneKit.Add<UI2DSprite>("Slot " + (i + 1), ui, (i - 1f) * 120f, -200f).gameObject);

        // The letters out of order; each follows its anchor (world units) until placed.
        string letters = "ТКО";
        for (int i = 0; i < letters.Length; i++)
        {
            GameObject anchor = SceneKit.Go("Anchor " + letters[i], null, (i - 1f) * 1.2f, 0.4f);
            anchor.AddComponent<MeshRenderer>();
            FCChar letter = SceneKit.Add<UIWidget>("Letter " + (i + 1), ui).gameObject.AddComponent<FCChar>();
            letter.gameObject.AddComponent<BoxCollider>();
            SceneKit.Label("Label", letter.transform, letters.Substring(i, 1));
            letter.wordChar = letters.Substring(i, 1);
            letter.position = anchor;
            letter.word = word;
        }

        FCReset reset = SceneKit.Add<FCReset>("Reset", ui, 450f, -200f);
        reset.word = word;
        reset.gameObject.AddComponent<BoxCollider>();
        SceneKit.Label("Label", reset.transform, "Reset");

        // A drop target, and a box to drop on it.
        SceneKit.Add<FCSlot>("Slot", ui, -450f, 200f).gameObject.AddComponent<BoxCollider>();
        SceneKit.Go("Box", ui, 450f, 200f).AddComponent<BoxCollider>();
    }
}
