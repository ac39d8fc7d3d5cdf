using UnityEngine;

/// <summary>
/// One day of the daily bonus, showing one of three marks.
/// </summary>
public class BonusItem : MonoBehaviour {

    public GameObject already;
    public GameObject normal;
    public GameObject cannot;

    public void SetState(BonusState state)
    {
        already.SetActive(state == BonusState.Already);
        normal.SetActive(state == BonusState.Normal);
        cannot.SetActive(state == BonusState.Cannot);
    }
}
