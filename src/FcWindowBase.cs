using UnityEngine;

/// <summary>
/// A simple popup window: shown by whoever opens it, hidden by its close button.
/// </summary>
public class FcWindowBase : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
