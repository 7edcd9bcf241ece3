// Stand-in for the NGUI UI library: UICamera, input as NGUI delivers it (used by the host and tests).
using System.Collections.Generic;
using UnityEngine;

public static class UICamera
{
    public static bool IsTappable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.GetComponent<Collider>();
        return c != null && c.enabled;
    }

    public static IEnumerable<GameObject> Tappables()
    {
        foreach (GameObject go in EngineHost.ActiveObjects)
            if (IsTappable(go)) yield return go;
    }

    public static void Tap(GameObject go)
    {
        if (!IsTappable(go)) return;
        Send(go, "OnPress", true);
        Send(go, "OnPress", false);
        Send(go, "OnClick", null);
        EngineHost.ReleaseMouseButton(0);
    }

    // Ten OnDrag steps, one frame apart, that add up to dx pixels.
    public static void Drag(GameObject go, float dx)
    {
        if (!IsTappable(go)) return;
        const int steps = 10;
        Send(go, "OnPress", true);
        for (int i = 0; i < steps; i++)
        {
            Send(go, "OnDrag", new Vector2(dx / steps, 0f));
            EngineHost.Step(1f / 40);
        }
        Send(go, "OnPress", false);
    }

    public static void Drop(GameObject dragged, GameObject target)
    {
        Send(target, "OnDrop", dragged);
    }

    static void Send(GameObject go, string message, object value)
    {
        go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
    }
}
