using UnityEngine;

/// <summary>
/// The jumping character. It stands on top of the stack (RoleMgr is kept at the stack's height);
/// GamePlay counts its time in the air down and decides where it comes down.
/// </summary>
public class Role : MonoBehaviour {

    public const float JumpTime = 0.4f;
    public const float JumpHeight = 1.5f;

    /// <summary>
    /// Seconds left in the air; 0 while standing.
    /// </summary>
    public float airTime;

	// Update is called once per frame
	void Update () {
        float t = 1f - airTime / JumpTime;
        transform.localPosition = new Vector3(0, airTime > 0 ? 4f * JumpHeight * t * (1f - t) : 0, 0);
	}

    /// <summary>
    /// Stands it on top of the stack, ready to jump.
    /// </summary>
    public void Init()
    {
        airTime = 0;
        enabled = true;
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Only while standing in a round that goes on.
    /// </summary>
    public void Jump()
    {
        if (!enabled || airTime > 0)
        {
            return;
        }
        airTime = JumpTime;
        SoundMgr.Instance.PlayJumpSound();
    }
}
