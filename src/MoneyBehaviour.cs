using UnityEngine;

/// <summary>
/// Gem counter: shows a new amount at once, or counts to it over half a second.
/// </summary>
public class MoneyBehaviour : MonoBehaviour {

    public UILabel label;

    private const float CountTime = 0.5f;
    private int from;
    private int to;
    private float time = CountTime;

	// Update is called once per frame
	void Update () {
        if (time < CountTime)
        {
            time += Time.deltaTime;
            label.text = "" + (int)(from + (to - from) * Mathf.Min(time / CountTime, 1f));
        }
	}

    public void ChangeTo(int money, bool direct)
    {
        from = direct ? money : to;
        to = money;
        time = direct ? CountTime : 0f;
        label.text = "" + from;
    }
}
