// Stand-in for DOTween (DG.Tweening): a small working replacement of the shortcuts, eases and callbacks the game uses.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// The real Ease enum has many more values; only these four exist in this stub.
    /// </summary>
    public enum Ease { OutQuad, Linear, OutBack, InOutElastic }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool unscaled;
        internal float duration, elapsed;
        internal UnityEngine.Object target;

        internal abstract void Apply(float t);
    }

    public abstract class Tweener : Tween { }

    sealed class Tweener<T> : Tweener
    {
        readonly T from, to;
        readonly Func<T, T, float, T> lerp;
        readonly Action<T> setter;

        /// <summary>
        /// The start value is taken when the tweener is constructed, while the real library reads
        /// it when the tween starts up, so a change made in between is not picked up here.
        /// </summary>
        public Tweener(UnityEngine.Object target, T from, T to, Func<T, T, float, T> lerp, Action<T> setter, float duration)
        {
            this.target = target;
            this.from = from;
            this.to = to;
            this.lerp = lerp;
            this.setter = setter;
            this.duration = duration;
            TweenManager.tweens.Add(this);
        }

        internal override void Apply(float t) { setter(lerp(from, to, t)); }
    }

    /// <summary>Advances every tween on the engine's frames; a tween whose target is destroyed stops.</summary>
    static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Clear() { tweens.Clear(); }

        internal static void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.target)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                float t = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
                tween.Apply(Evaluate(tween.ease, t));
                if (t >= 1)
                {
                    tweens.Remove(tween);
                    if (tween.onComplete != null) tween.onComplete();
                }
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    return 1 + (s + 1) * (float)Math.Pow(t - 1, 3) + s * (float)Math.Pow(t - 1, 2);
                case Ease.InOutElastic:
                    if (t <= 0 || t >= 1) return t;
                    const double p = 2 * Math.PI / 4.5;
                    return t < 0.5f
                        ? (float)(-Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * p) / 2)
                        : (float)(Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * p) / 2 + 1);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener<Vector3>(target, target.localScale, endValue, TweenManager.Lerp, v => target.localScale = v, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener<Vector3>(target, target.localPosition, endValue, TweenManager.Lerp, v => target.localPosition = v, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener<float>(target, target.position.x, endValue, (a, b, t) => a + (b - a) * t,
                x => target.position = new Vector3(x, target.position.y, target.position.z), duration);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener<Vector3>(target, target.anchoredPosition, endValue, TweenManager.Lerp, v => target.anchoredPosition = v, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }
    }
}
