using UnityEngine;

/// <summary>
/// First slot of the character grid: turns random character mode on.
/// </summary>
public class RandomCharItem : MonoBehaviour {

    public RoleScrollView roleScrollView;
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
        roleScrollView.OnSelectRandom();
    }
}
