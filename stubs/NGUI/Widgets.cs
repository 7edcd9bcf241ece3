// Stand-in for the NGUI UI library: widgets (UIWidget, UILabel, UI2DSprite, UITexture), UIRoot, UIPanel.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public int depth;
    public Color color = Color.white;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    public string text = "";
    public Effect effectStyle;
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

// Scales the UI down to world units: activeHeight pixels span 2 units.
public class UIRoot : MonoBehaviour
{
    public int activeHeight = 720;

    void Awake()
    {
        transform.localScale = Vector3.one * (2f / activeHeight);
    }
}
