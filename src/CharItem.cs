using UnityEngine;

/// <summary>
/// One character of the skin window's grid; ThemeItem's twin for characters.
/// </summary>
public class CharItem : MonoBehaviour {

    public RoleScrollView roleScrollView;
    public UISprite bgSprite;
    public GameObject selected;
    public GameObject locked;
    public UISprite gem;
    private int id = -1;

    public void SetID(int id)
    {
        this.id = id;
    }

    public void SetThemeColor(Color color)
    {
        bgSprite.color = color;
        gem.color = color;
    }

    public void UpdateBehaviour()
    {
        locked.SetActive(UserData.IsCharLocked(id));
    }

    public void ShowSelected()
    {
        selected.SetActive(true);
    }

    public void HideSelected()
    {
        selected.SetActive(false);
    }

    /// <summary>
    /// A locked character costs 400 gems; a click on an owned one selects it.
    /// </summary>
    public void OnClickItem()
    {
        if (UserData.IsCharLocked(id))
        {
            if (UserData.ConsumeMoney(400))
            {
                UserData.SetCharState(id, false);
                UpdateBehaviour();
                SkinWindow.Instance.ShowMoney(false);
                SkinWindow.Instance.ShowUnlockSuccess();
            }
            else
            {
                SkinWindow.Instance.ShowNotEnoughMoney();
            }
        }
        else
        {
            roleScrollView.OnSelect(id);
        }
    }
}
