// Stand-in for the DOTween library (DG.Tweening): the alpha tween that TextEffect plays.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutSine,
    }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public class Tweener
    {
        internal object target;
        internal DOGetter<Color> getter;
        internal DOSetter<Color> setter;
        internal float to;
        internal float duration;
        float delay;
        float time;
        float from = -1f;
        Ease ease;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener Play()
        {
            return this;
        }

        /// <summary>
        /// One frame of the tween; false once it has ended.
        /// </summary>
        internal bool Step()
        {
            time += Time.deltaTime;
            if (time < delay)
            {
                return true;
            }
            Color c = getter();
            if (from < 0)
            {
                from = c.a;
            }
            float t = duration > 0 ? Mathf.Min((time - delay) / duration, 1f) : 1f;
            c.a = from + (to - from) * (ease == Ease.OutSine ? Mathf.Sin(t * 1.5707964f) : t);
            setter(c);
            return t < 1f;
        }
    }

    public static class DOTween
    {
        static List<Tweener> tweens = new List<Tweener>();

        static DOTween()
        {
            Engine.frame += () => tweens.RemoveAll(t => !t.Step());
        }

        /// <summary>
        /// Plays at once, like every new tween.
        /// </summary>
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            var t = new Tweener { getter = getter, setter = setter, to = endValue, duration = duration };
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// Stops the tweens whose target is the given object.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return tweens.RemoveAll(t => Equals(t.target, targetOrId));
        }
    }
}
