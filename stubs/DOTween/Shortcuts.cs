// Stand-in for DOTween (DG.Tweening): a small working replacement; this file holds the eases (by their standard formulas), the
// tween builder and the DO* shortcuts on Transform, RectTransform, Graphic, Image, AudioSource and Component that the game calls.
using System;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    /// <summary>DOTween's ease formulas on a normalized time, with its default overshoot (1.70158) and period (0.3, 0.45 for InOut).</summary>
    internal static class EaseCurve
    {
        const double S = 1.70158, TwoPi = Math.PI * 2;

        internal static float Evaluate(Ease ease, float time)
        {
            double t = time;
            switch (ease)
            {
                case Ease.InSine: return (float)(1 - Math.Cos(t * Math.PI / 2));
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
                case Ease.InQuad: return (float)(t * t);
                // Unset always eases as OutQuad here, unlike DOTween, where Unset takes DOTween's
                // default ease type, which is OutQuad unless the game sets another.
                case Ease.Unset:
                case Ease.OutQuad: return (float)(-t * (t - 2));
                case Ease.InOutQuad: return (float)(t < 0.5 ? 2 * t * t : -0.5 * ((2 * t - 1) * (2 * t - 3) - 1));
                case Ease.InCubic: return (float)(t * t * t);
                case Ease.OutCubic: return (float)(Math.Pow(t - 1, 3) + 1);
                case Ease.InOutCubic: return (float)(t < 0.5 ? 4 * t * t * t : 0.5 * (Math.Pow(2 * t - 2, 3) + 2));
                case Ease.InQuart: return (float)Math.Pow(t, 4);
                case Ease.OutQuart: return (float)(1 - Math.Pow(t - 1, 4));
                case Ease.InOutQuart: return (float)(t < 0.5 ? 8 * Math.Pow(t, 4) : 1 - 0.5 * Math.Pow(2 * t - 2, 4));
                case Ease.InQuint: return (float)Math.Pow(t, 5);
                case Ease.OutQuint: return (float)(Math.Pow(t - 1, 5) + 1);
                case Ease.InOutQuint: return (float)(t < 0.5 ? 16 * Math.Pow(t, 5) : 0.5 * (Math.Pow(2 * t - 2, 5) + 2));
                case Ease.InExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * t));
                case Ease.InOutExpo: return t <= 0 ? 0 : t >= 1 ? 1 : (float)(t < 0.5 ? 0.5 * Math.Pow(2, 10 * (2 * t - 1)) : 0.5 * (2 - Math.Pow(2, -10 * (2 * t - 1))));
                case Ease.InCirc: return (float)(1 - Math.Sqrt(1 - t * t));
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return (float)(t < 0.5 ? -0.5 * (Math.Sqrt(1 - 4 * t * t) - 1) : 0.5 * (Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1));
                case Ease.InElastic:
                case Ease.OutElastic:
                case Ease.InOutElastic: return Elastic(ease, t);
                case Ease.InBack: return (float)(t * t * ((S + 1) * t - S));
                case Ease.OutBack: return (float)((t - 1) * (t - 1) * ((S + 1) * (t - 1) + S) + 1);
                case Ease.InOutBack:
                    const double s2 = S * 1.525;
                    return (float)(t < 0.5 ? 0.5 * (4 * t * t * ((s2 + 1) * 2 * t - s2)) : 0.5 * ((2 * t - 2) * (2 * t - 2) * ((s2 + 1) * (2 * t - 2) + s2) + 2));
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5 ? (1 - OutBounce(1 - 2 * t)) * 0.5f : OutBounce(2 * t - 1) * 0.5f + 0.5f;
                default: return time;
            }
        }

        static float Elastic(Ease ease, double t)
        {
            if (t <= 0 || t >= 1)
                return t <= 0 ? 0 : 1;
            double p = ease == Ease.InOutElastic ? 0.45 : 0.3, s = p / TwoPi * Math.Asin(1 / S);
            switch (ease)
            {
                case Ease.InElastic:
                    return (float)(-(S * Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1 - s) * TwoPi / p)));
                case Ease.OutElastic:
                    return (float)(S * Math.Pow(2, -10 * t) * Math.Sin((t - s) * TwoPi / p) + 1);
                default:
                    t = t * 2 - 1;
                    if (t < 0)
                        return (float)(-0.5 * (S * Math.Pow(2, 10 * t) * Math.Sin((t - s) * TwoPi / p)));
                    return (float)(S * Math.Pow(2, -10 * t) * Math.Sin((t - s) * TwoPi / p) * 0.5 + 1);
            }
        }

        static float OutBounce(double t)
        {
            if (t < 1 / 2.75)
                return (float)(7.5625 * t * t);
            if (t < 2 / 2.75)
                return (float)(7.5625 * (t -= 1.5 / 2.75) * t + 0.75);
            if (t < 2.5 / 2.75)
                return (float)(7.5625 * (t -= 2.25 / 2.75) * t + 0.9375);
            return (float)(7.5625 * (t -= 2.625 / 2.75) * t + 0.984375);
        }
    }

    /// <summary>Builds value tweens: the start value is read when the tween first plays, then each frame sets lerp(start, end, eased).</summary>
    internal static class Tweens
    {
        internal static TW Make<TW, T>(TW t, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, object target,
            Func<Tweener, T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> fixEnd = null) where TW : Tweener
        {
            T start = default, end = endValue;
            t.duration = duration;
            t.target = target;
            t.startup = () =>
            {
                start = getter();
                end = t.relative ? add(start, endValue) : fixEnd != null ? fixEnd(start, endValue) : endValue;
            };
            t.apply = f => setter(lerp(t, start, end, f));
            return TweenManager.Add(t);
        }

        internal static float Lerp(Tweener t, float a, float b, float f) => t.snapping ? (float)Math.Round(a + (b - a) * f) : a + (b - a) * f;

        internal static Vector3 Lerp3(Tweener t, Vector3 a, Vector3 b, float f) => new Vector3(Lerp(t, a.x, b.x, f), Lerp(t, a.y, b.y, f), Lerp(t, a.z, b.z, f));

        internal static Tweener Float(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, object target, bool snapping = false) =>
            Make(new Tweener { snapping = snapping }, getter, setter, endValue, duration, target, Lerp, (a, b) => a + b);

        internal static Tweener V3(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, object target, bool snapping = false) =>
            Make(new Tweener { snapping = snapping }, getter, setter, endValue, duration, target, Lerp3, (a, b) => a + b);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweens.V3(() => target.position, v => target.position = v, endValue, duration, target, snapping);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, target, snapping);

        /// <summary>Turns by the angles from the rotation it starts at (the relative turns the game asks for), past 360 degrees.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored here: the angles are always added to the local rotation
            // read when the tween starts. In DOTween, RotateMode.Fast instead tweens to the given
            // angles as the absolute local rotation, by the shortest path.
            Quaternion start = Quaternion.identity;
            return Tweens.V3(() => { start = target.localRotation; return Vector3.zero; }, v => target.localRotation = start * Quaternion.Euler(v), endValue, duration, target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweens.V3(() => target.localScale, v => target.localScale = v, endValue, duration, target);
        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            Tweens.Float(() => target.fillAmount, f => target.fillAmount = f, endValue, duration, target);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Tweens.V3(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, target, snapping);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration, target, snapping);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, target, snapping);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Tweens.V3(() => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, target, snapping);

        public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
            Tweens.Float(() => target.volume, v => target.volume = v, endValue, duration, target);

        public static Tweener DOPitch(this AudioSource target, float endValue, float duration) =>
            Tweens.Float(() => target.pitch, p => target.pitch = p, endValue, duration, target);

        /// <summary>Tweens only the alpha of the graphic's color.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            Tweens.Float(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, target);

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
