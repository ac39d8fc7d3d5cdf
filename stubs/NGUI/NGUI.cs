// Stand-in for the NGUI widgets that the game's windows use: their state only, nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha = 1f;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { }
}

/// <summary>
/// NGUI's scale tweener; the game only switches it off.
/// </summary>
public class TweenScale : MonoBehaviour
{
}

public static class NGUITools
{
    public static float soundVolume = 1f;
}
