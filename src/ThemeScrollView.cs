/*
 * Builds and drives the theme-selection grid. Init clones one tile per theme ID behind a fixed
 * random-theme tile and highlights the stored choice. OnSelect and OnSelectRandom move the
 * highlight, store the choice in UserData, push the theme colour to the windows and tell GamePlay
 * to switch theme. Choosing random here draws a concrete owned theme straight away, and does so on
 * every press, even when random is already selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThemeScrollView : MonoBehaviour {

    public RandomThemeItem randomThemeItem;
    public ThemeItem itemTemp;

    /// <summary>
    /// Indexed by theme ID, since Init adds tiles in ID order starting at 0.
    /// </summary>
    private List<ThemeItem> allThemes = new List<ThemeItem>();

    // Use this for initialization
    void Start () {
        
    }
	
    // Update is called once per frame
    void Update () {
	    
    }

    public void Init()
    {
        randomThemeItem.transform.localPosition = new Vector3(-225, 360, 0);

        // Instantiate themes
        for (int i = 0; i < UserData.ThemeNum; i++)
        {
            var go = GameObject.Instantiate(itemTemp.gameObject);
            go.transform.parent = this.transform;
            go.SetActive(true);

            // Same layout as the character grid: slot i+1 in four columns 150 units apart and rows
            // 200 units apart, leaving slot 0 to the random tile.
            go.transform.localPosition = new Vector3((i + 1) % 4 * 150 - 225, (i + 1) / 4 * -200 + 360, 0);
            
            var themeItem = go.GetComponent<ThemeItem>();
            themeItem.SetID(i);
            themeItem.UpdateBehaviour();
            themeItem.HideSelected();
            
            allThemes.Add(themeItem);
        }

        // highlight current selected id
        if (UserData.IsRandomTheme())
        {
            randomThemeItem.ShowSelected();
        }
        else
        {
            randomThemeItem.HideSelected();
            int id = UserData.GetCurrentSelectedThemeID();
            allThemes[id].ShowSelected();
        }

        this.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void SetThemeColor(Color color)
    {
        randomThemeItem.SetThemeColor(color);
        for (int i = 0; i < allThemes.Count; i++)
        {
            allThemes[i].SetThemeColor(color);
        }
    }

    public void OnSelectRandom()
    {
        // Read before anything changes, so it holds the theme in use until now, which the draw
        // below tries to avoid.
        int lastId = UserData.GetCurrentSelectedThemeID();
        // selecte a new random theme
        if (!UserData.IsRandomTheme())
        {
            UserData.SetRandomThemeState(true);
            randomThemeItem.ShowSelected();
            if (lastId >= 0 && lastId < allThemes.Count)
            {
                allThemes[lastId].HideSelected();
            }
        }

        // avoid choose the same theme
        int id = UserData.GetRandomThemeID();
        // Redraws until the ID differs, but only when at least two themes are owned. With one
        // owned theme, or none, the repeat is kept and the loop ends at once.
        while (id == lastId && UserData.GetOwnThemeNum() > 1)
        {
            id = UserData.GetRandomThemeID();
        }

        // The drawn ID is stored as the current theme while the random flag stays set, so the next
        // random press avoids this one.
        UserData.SetCurrentSelectedThemeID(id);
        Color color = UserData.GetThemeColor(id);
        SkinWindow.Instance.SetThemeColor(color);
        GamePlay.Instance.SelectTheme(id);
    }

    public void OnSelect(int themeId)
    {
        if (themeId < 0 || themeId >= allThemes.Count) return;

        // remove last selection state
        if (UserData.IsRandomTheme())
        {
            UserData.SetRandomThemeState(false);
            randomThemeItem.HideSelected();
        }
        else
        {
            int lastId = UserData.GetCurrentSelectedThemeID();
            if (lastId >= 0 && lastId < allThemes.Count)
            {
                allThemes[lastId].HideSelected();
            }
        }

        // select this item
        allThemes[themeId].ShowSelected();
        UserData.SetCurrentSelectedThemeID(themeId);

        Color color = UserData.GetThemeColor(themeId);
        SkinWindow.Instance.SetThemeColor(color);
        // Only this path recolours MenuWindow; OnSelectRandom recolours SkinWindow alone.
        MenuWindow.Instance.SetThemeColor(color);
        GamePlay.Instance.SelectTheme(themeId);
    }
}
