using UnityEngine;

public class ShopItem : MonoBehaviour {

    public UISprite bgSprite;
    public UILabel numLabel;
    public UISprite gemSprite;
    public UILabel priceLabel;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void SetThemeColor(Color color)
    {
        // The background stays a fixed light grey whatever the theme; only the texts and the gem
        // take the theme colour.
        bgSprite.color = new Color(0.9f, 0.9f, 0.9f);
        numLabel.color = color;
        gemSprite.color = color;
        priceLabel.color = color;
    }
}
