/*
 * Builds and drives the character-selection grid. Init clones a template item once per character
 * ID, lays the clones out in a four-column grid after the fixed random-character tile, and
 * highlights the saved selection. OnSelectRandom and OnSelect move the highlight, update the
 * stored choice in UserData and, for a concrete character, tell the game to switch role. Init must
 * run before the selection and colour methods, because they index the allChars list it fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleScrollView : MonoBehaviour {

    public RandomCharItem randomCharItem;
    public CharItem itemTemp;

    /// <summary>
    /// Indexed by character ID, since Init adds items in ID order starting at 0.
    /// </summary>
    private List<CharItem> allChars = new List<CharItem>();

    // Use this for initialization
    void Start () {
        
    }
	
    // Update is called once per frame
    void Update () {
	    
    }

    public void Init()
    {
        randomCharItem.transform.localPosition = new Vector3(-225, 360, 0);

        // Instantiate chars
        for (int i = 0; i < UserData.CharNum; i++)
        {
            var go = GameObject.Instantiate(itemTemp.gameObject);
            go.transform.parent = this.transform;
            go.SetActive(true);

            // Slot i+1 is used because slot 0 belongs to the random tile: i = 0 lands at x = -75,
            // y = 360, and i = 3 wraps to the first column of the next row at x = -225, y = 160.
            go.transform.localPosition = new Vector3((i+1) % 4 * 150 - 225, (i+1) / 4 * -200 + 360, 0);

            var charItem = go.GetComponent<CharItem>();
            charItem.SetID(i);
            charItem.UpdateBehaviour();
            charItem.HideSelected();

            allChars.Add(charItem);
        }

        // highlight current selected id
        if (UserData.IsRandomChar())
        {
            randomCharItem.ShowSelected();
        }
        else
        {
            randomCharItem.HideSelected();
            int id = UserData.GetCurrentSelectedCharID();
            allChars[id].ShowSelected();
        }

        this.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    public void SetThemeColor(Color color)
    {
        randomCharItem.SetThemeColor(color);
        for (int i = 0; i < allChars.Count; i++)
        {
            allChars[i].SetThemeColor(color);
        }
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void OnSelectRandom()
    {
        // selecte a new role
        if (!UserData.IsRandomChar())
        {
            UserData.SetRandomCharState(true);
            randomCharItem.ShowSelected();
            // The random flag and the last concrete ID are stored separately, so the earlier
            // character's ID is still saved and its highlight has to be cleared. Pressing random
            // while random is already on does nothing, and no character is drawn here.
            int lastId = UserData.GetCurrentSelectedCharID();
            if (lastId >= 0 && lastId < allChars.Count)
            {
                allChars[lastId].HideSelected();
            }
        }
    }

    public void OnSelect(int charId)
    {
        // Out-of-range IDs are ignored before any stored state or highlight changes.
        if (charId < 0 || charId >= allChars.Count) return;

        // remove last selection state
        if (UserData.IsRandomChar())
        {
            UserData.SetRandomCharState(false);
            randomCharItem.HideSelected();
        }
        else
        {
            int lastId = UserData.GetCurrentSelectedCharID();
            if (lastId >= 0 && lastId < allChars.Count)
            {
                allChars[lastId].HideSelected();
            }
        }

        // select this item
        allChars[charId].ShowSelected();
        // The ID is saved before the role manager switches role and the role is re-initialised.
        UserData.SetCurrentSelectedCharID(charId);
        GamePlay.Instance.roleMgr.SelectRole(charId);
        GamePlay.Instance.GetRole().Init();
    }
}
