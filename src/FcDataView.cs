/*
 * Awake copies the inspector themes into static FcData.themes, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FcDataView : MonoBehaviour
{
    public FcDataTheme[] themes;

    void Start()
    {

    }

    void Awake()
    {
        FcData.themes = themes;
    }
}
