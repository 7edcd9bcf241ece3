using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the scene builders share: objects placed as in the editor, labels, buttons wired as the
/// inspector wires them, placeholder art, and the door panel and panel manager of every scene.
/// </summary>
public static class SceneKit
{
    public static GameObject Go(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component
    {
        return Go(name, parent, x, y).AddComponent<T>();
    }

    public static UILabel Label(string name, Transform parent, string text = "", float x = 0f, float y = 0f)
    {
        UILabel label = Add<UILabel>(name, parent, x, y);
        label.text = text;
        return label;
    }

    // A tappable object: a collider, and a UIButton calling target.method when a method is given.
    public static GameObject Button(string name, Transform parent, MonoBehaviour target = null, string method = null, string text = null, float x = 0f, float y = 0f)
    {
        GameObject go = Go(name, parent, x, y);
        go.AddComponent<BoxCollider>();
        if (method != null)
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
        if (text != null)
            Label("Label", go.transform, text);
        return go;
    }

    public static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        EngineHost.MakePrefab(go);
        return go;
    }

    public static Sprite Sprite(string name) { return new Sprite { name = name }; }

    public static Texture Texture(string name) { return new Texture { name = name }; }

    public static AudioClip Clip(string name, float seconds = 1f) { return new AudioClip(name, seconds); }

    public static AudioClip[] Clips(string name, int count, float seconds = 1f)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
            clips[i] = Clip(name + (i + 1), seconds);
        return clips;
    }

    // "AnimationPanel": two closed doors that open when the scene starts and close before it changes.
    public static FixiAnimationManager Doors(Transform parent = null)
    {
        FixiAnimationManager doors = Add<FixiAnimationManager>("AnimationPanel", parent);
        Transform t = doors.transform;
        doors.AnimationPanel = doors.gameObject;
        doors.TargetHome = Go("LeftHome", t, -0.5f).transform;
        doors.TargetHome2 = Go("RightHome", t, 0.5f).transform;
        doors.LeftTarget = Go("LeftTarget", t, -2.5f).transform;
        doors.RightTarget = Go("RightTarget", t, 2.5f).transform;
        doors.LeftDoor = Go("LeftDoor", t, -0.5f);
        doors.RightDoor = Go("RightDoor", t, 0.5f);
        doors.LeftDoor.AddComponent<BoxCollider>();
        doors.RightDoor.AddComponent<BoxCollider>();
        return doors;
    }

    public static PanelManager Panels(params GameObject[] panels)
    {
        PanelManager manager = Add<PanelManager>("PanelManager");
        manager.panels = panels;
        return manager;
    }

    // FcDataView.themes as the csv holds them: a part per GameText_T_part_P, a word per sentence.
    public static FcDataTheme[] Themes()
    {
        List<FcDataTheme> themes = new List<FcDataTheme>();
        for (int t = 0; HasText(t, 0, 0); t++)
        {
            List<FcDataPart> parts = new List<FcDataPart>();
            for (int p = 0; HasText(t, p, 0); p++)
            {
                int w = 0;
                while (HasText(t, p, w)) w++;
                parts.Add(new FcDataPart { words = new int[w] });
            }
            themes.Add(new FcDataTheme { title = "Theme " + (t + 1), url = "video" + (t + 1), parts = parts.ToArray() });
        }
        return themes.ToArray();
    }

    static bool HasText(int theme, int part, int word)
    {
        string key = "GameText_" + theme + "_part_" + part + "_str_" + word;
        return Localization.Get(key) != key;
    }
}
