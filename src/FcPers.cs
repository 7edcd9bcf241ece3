/*
 * Activates only the child whose index equals type's value, so none shows child 0. It runs in the
 * editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcPers : MonoBehaviour
{
    public enum Type
    {
        none,
        nolik,
        simka,
        masa,
        papus,
        dedus
    }

    public FcPers.Type type;

    void Update()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive((int)type == i);
        }
    }
}
