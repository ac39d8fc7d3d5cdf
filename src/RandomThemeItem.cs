using UnityEngine;

/// <summary>
/// First slot of the theme grid: turns random theme mode on.
/// </summary>
public class RandomThemeItem : MonoBehaviour {

    public ThemeScrollView themeScrollView;
    public UISprite bgSprite;
    public GameObject selected;

    public void SetThemeColor(Color color)
    {
        bgSprite.color = color;
    }

    public void ShowSelected()
    {
        selected.SetActive(true);
    }

    public void HideSelected()
    {
        selected.SetActive(false);
    }

    public void OnClickItem()
    {
        themeScrollView.OnSelectRandom();
    }
}
