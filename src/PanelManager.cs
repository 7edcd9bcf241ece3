using UnityEngine;
using System.Collections;

public enum PanelsList
{
    SelfiPopUp,
    MainPopUp
}

/// <summary>
/// The loaded scene's panel switcher and scene loader.
/// </summary>
public class PanelManager : MonoBehaviour
{
    public static PanelManager instance;

    // Indexed by PanelsList.
    public GameObject[] panels = new GameObject[0];

    void Awake()
    {
        instance = this;
    }

    public IEnumerator LoadSceneAsync(string name)
    {
        AsyncOperation async = Application.LoadLevelAsync(name);
        yield return async;
    }

    public void ActivatePanel(PanelsList panel, bool active)
    {
        panels[(int)panel].SetActive(active);
    }
}
