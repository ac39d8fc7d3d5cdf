/*
 * One tile in the theme grid. SetID binds a theme ID and its preview icon, and UpdateBehaviour
 * shows or hides the lock overlay from stored state. OnClickItem either buys a locked theme or
 * forwards the selection to the owning ThemeScrollView.
 */
using UnityEngine;

public class ThemeItem : MonoBehaviour {

    public ThemeScrollView themeScrollView;
    public UISprite bgSprite;
    public GameObject selected;
    public GameObject locked;
    public UISprite icon;
    public UISprite gem;
    private int id = -1;

    public static readonly string[] IconNames = {
        "themePreview0", "themePreview1", "themePreview2", "themePreview3", "themePreview4", "themePreview5",
        "themePreview6", "themePreview7", "themePreview8", "themePreview9"
    };

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void SetID(int id)
    {
        this.id = id;
        // The ID indexes IconNames, which has ten entries, so valid IDs run from 0 to 9.
        icon.spriteName = IconNames[id];
    }

    public void SetThemeColor(Color color)
    {
        bgSprite.color = color;
        gem.color = color;
    }

    public void UpdateBehaviour()
    {
        if (UserData.IsThemeLocked(id))
        {
            locked.SetActive(true);
        }
        else
        {
            locked.SetActive(false);
        }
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
        if (UserData.IsThemeLocked(id))
        {
            // A locked theme costs 400. ConsumeMoney deducts only when the balance is at least
            // that much, so with 350 nothing changes and the not-enough-money message shows.
            if (UserData.ConsumeMoney(400))
            {
                // Buying unlocks the theme without selecting it; a later click takes the else
                // branch and selects it.
                UserData.SetThemeState(id, false);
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
            themeScrollView.OnSelect(id);
        }
    }
}
