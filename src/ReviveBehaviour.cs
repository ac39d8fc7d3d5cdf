using UnityEngine;

/// <summary>
/// The revive button's ring, filled by the given part.
/// </summary>
public class ReviveBehaviour : MonoBehaviour {

    public UISprite sprite;

    public void SetPercent(float percent)
    {
        sprite.fillAmount = percent;
    }
}
