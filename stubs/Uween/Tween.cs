// Stand-in for the Uween tween library: TweenA (alpha of the object's UIPanel or UIWidget) and
// TweenSXYZ (local scale). Add restarts the one tween of its kind on the object.
using UnityEngine;

public abstract class Tween : MonoBehaviour
{
    float duration;
    internal float delay;
    float time;
    internal int ease;
    internal Uween.Callback then;

    protected static T Add<T>(GameObject g, float duration) where T : Tween
    {
        T t = g.GetComponent<T>() ?? g.AddComponent<T>();
        t.duration = duration;
        t.delay = t.time = 0;
        t.ease = 0;
        t.then = null;
        t.enabled = true;
        return t;
    }

    protected abstract void Apply(float t);

    void Update()
    {
        time += Time.deltaTime;
        if (time < delay)
        {
            return;
        }
        float t = duration > 0 ? Mathf.Min((time - delay) / duration, 1f) : 1f;
        const float s = 1.70158f;
        Apply(ease == 0 ? t : ease == 1 ? 1 + (s + 1) * (t - 1) * (t - 1) * (t - 1) + s * (t - 1) * (t - 1) : (s + 1) * t * t * t - s * t * t);
        if (t >= 1f)
        {
            enabled = false;
            Uween.Callback callback = then;
            then = null;
            if (callback != null)
            {
                callback();
            }
        }
    }
}

public static class TweenChain
{
    public static T Delay<T>(this T t, float seconds) where T : Tween
    {
        t.delay = seconds;
        return t;
    }

    public static T EaseOutBack<T>(this T t) where T : Tween
    {
        t.ease = 1;
        return t;
    }

    public static T EaseInBack<T>(this T t) where T : Tween
    {
        t.ease = 2;
        return t;
    }

    public static T Then<T>(this T t, Uween.Callback callback) where T : Tween
    {
        t.then = callback;
        return t;
    }
}

public class TweenA : Tween
{
    float from;
    float to;

    public static TweenA Add(GameObject g, float duration, float to)
    {
        TweenA t = Add<TweenA>(g, duration);
        UIPanel panel = g.GetComponent<UIPanel>();
        UIWidget widget = g.GetComponent<UIWidget>();
        t.from = panel != null ? panel.alpha : widget != null ? widget.alpha : 1f;
        t.to = to;
        return t;
    }

    protected override void Apply(float t)
    {
        float alpha = from + (to - from) * t;
        UIPanel panel = GetComponent<UIPanel>();
        UIWidget widget = GetComponent<UIWidget>();
        if (panel != null)
        {
            panel.alpha = alpha;
        }
        else if (widget != null)
        {
            widget.alpha = alpha;
        }
    }
}

public class TweenSXYZ : Tween
{
    Vector3 from;
    Vector3 to;

    public static TweenSXYZ Add(GameObject g, float duration, Vector3 to)
    {
        TweenSXYZ t = Add<TweenSXYZ>(g, duration);
        t.from = g.transform.localScale;
        t.to = to;
        return t;
    }

    protected override void Apply(float t)
    {
        transform.localScale = from + (to - from) * t;
    }
}
