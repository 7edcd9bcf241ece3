using UnityEngine;

public static class TormenexTools
{
    // Null when there is no resource at the path.
    public static GameObject InstantiateFromResources(string path, Transform parent)
    {
        Object prefab = Resources.Load(path);
        if (prefab == null)
        {
            return null;
        }
        GameObject go = Object.Instantiate(prefab) as GameObject;
        SetToParent(go, parent);
        return go;
    }

    // Puts the object under parent at its origin, keeping the object's own local scale.
    public static void SetToParent(GameObject go, Transform parent)
    {
        Vector3 scale = go.transform.localScale;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = scale;
    }
}
