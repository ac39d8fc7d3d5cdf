using UnityEngine;

/// <summary>
/// Base of the windows that uiRoot shows and closes.
/// </summary>
public class UIWindow : MonoBehaviour
{
    public virtual void OnShow()
    {
    }

    public virtual void OnClose()
    {
    }

    /// <summary>
    /// The window scales in from nothing over time seconds, then cb runs.
    /// </summary>
    public void EnterAnim(uiTools.Callback cb = null, float time = 0.2f)
    {
        transform.localScale = Vector3.zero;
        TweenSXYZ.Add(gameObject, time, Vector3.one).EaseOutBack().Then(() =>
        {
            if (cb != null)
            {
                cb();
            }
        });
    }
}
