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
        InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash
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

        internal static Vector2 Lerp2(Tweener t, Vector2 a, Vector2 b, float f) => new Vector2(Lerp(t, a.x, b.x, f), Lerp(t, a.y, b.y, f));
        internal static Vector3 Lerp3(Tweener t, Vector3 a, Vector3 b, float f) => new Vector3(Lerp(t, a.x, b.x, f), Lerp(t, a.y, b.y, f), Lerp(t, a.z, b.z, f));

        internal static Tweener Float(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, object target, bool snapping = false) =>
            Make(new Tweener { snapping = snapping }, getter, setter, endValue, duration, target, Lerp, (a, b) => a + b);

        internal static Tweener V2(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration, object target, bool snapping) =>
            Make(new Tweener { snapping = snapping }, getter, setter, endValue, duration, target, Lerp2, (a, b) => a + b);

        internal static Tweener V3(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, object target, bool snapping = false) =>
            Make(new Tweener { snapping = snapping }, getter, setter, endValue, duration, target, Lerp3, (a, b) => a + b);

        internal static Tweener Col(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration, object target) =>
            Make(new Tweener(), getter, setter, endValue, duration, target, (t, a, b, f) => a + (b - a) * f, (a, b) => a + b);

        /// <summary>Rotation by euler angles. Fast takes the shortest way; FastBeyond360 goes the full way; the AxisAdd modes add endValue.</summary>
        internal static Tweener Rotate(Transform tr, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion q0 = Quaternion.identity;
            Quaternion Get() => local ? tr.localRotation : tr.rotation;
            void Set(Quaternion q)
            {
                if (local)
                    tr.localRotation = q;
                else
                    tr.rotation = q;
            }
            if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd)
                return V3(() => { q0 = Get(); return Vector3.zero; }, v => Set(mode == RotateMode.WorldAxisAdd ? Quaternion.Euler(v) * q0 : q0 * Quaternion.Euler(v)), endValue, duration, tr);
            return Make(new Tweener(), () => Get().eulerAngles, v => Set(Quaternion.Euler(v)), endValue, duration, tr, Lerp3, (a, b) => a + b,
                mode == RotateMode.Fast ? Shortest : (Func<Vector3, Vector3, Vector3>)null);
        }

        static Vector3 Shortest(Vector3 start, Vector3 end)
        {
            float Axis(float s, float e)
            {
                if (e > 360)
                    e %= 360;
                float change = e - s, abs = Math.Abs(change);
                if (abs > 180)
                    change = change > 0 ? -(360 - abs) : 360 - abs;
                return s + change;
            }
            return new Vector3(Axis(start.x, end.x), Axis(start.y, end.y), Axis(start.z, end.z));
        }

        /// <summary>DOTween's punch: a run of segments of shrinking length that swing around the start value, each eased, ending on it.</summary>
        internal static Tweener Punch(Transform tr, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 direction, float duration, int vibrato, float elasticity, bool snapping)
        {
            elasticity = Mathf.Clamp01(elasticity);
            float strength = direction.magnitude, sum = 0;
            int n = Math.Max(2, (int)(vibrato * duration));
            float decay = strength / n;
            var ends = new float[n];
            var values = new Vector3[n];
            for (int i = 0; i < n; i++)
                ends[i] = sum += duration * (i + 1) / n;
            for (int i = 0; i < n; i++)
                ends[i] *= duration / sum;
            for (int i = 0; i < n - 1; i++, strength -= decay)
                values[i] = i == 0 ? direction : i % 2 != 0 ? -Vector3.ClampMagnitude(direction, strength * elasticity) : Vector3.ClampMagnitude(direction, strength);
            var t = new Tweener { raw = true, snapping = snapping, duration = duration, target = tr };
            var start = Vector3.zero;
            t.startup = () => start = getter();
            t.apply = f =>
            {
                float p = f * duration;
                int i = 0;
                while (i < n - 1 && p > ends[i])
                    i++;
                float from = i == 0 ? 0 : ends[i - 1], length = ends[i] - from;
                float e = EaseCurve.Evaluate(t.ease, length > 0 ? Mathf.Clamp01((p - from) / length) : 1);
                setter(Lerp3(t, start + (i == 0 ? Vector3.zero : values[i - 1]), start + values[i], e));
            };
            return TweenManager.Add(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweens.V3(() => target.position, v => target.position = v, endValue, duration, target, snapping);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, target, snapping);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration, target, snapping);
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweens.V3(() => target.localPosition, v => target.localPosition = v, endValue, duration, target, snapping);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Tweens.Rotate(target, false, endValue, duration, mode);
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Tweens.Rotate(target, true, endValue, duration, mode);
        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            Tweens.Make(new Tweener(), () => target.rotation, q => target.rotation = q, endValue, duration, target,
                (t, a, b, f) => Quaternion.SlerpUnclamped(a, b, f), (a, b) => a * b);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweens.V3(() => target.localScale, v => target.localScale = v, endValue, duration, target);
        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false) =>
            Tweens.Punch(target, () => target.localPosition, v => target.localPosition = v, punch, duration, vibrato, elasticity, snapping);
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            Tweens.Punch(target, () => target.localScale, v => target.localScale = v, punch, duration, vibrato, elasticity, false);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Tweens.V2(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, target, snapping);
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration, target, snapping);
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, target, snapping);
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Tweens.V2(() => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, target, snapping);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            Tweens.Col(() => target.color, c => target.color = c, endValue, duration, target);
        /// <summary>Tweens only the alpha of the graphic's color.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            Tweens.Float(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration, target);
        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            Tweens.Float(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration, target);

        public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
            Tweens.Float(() => target.volume, x => target.volume = x, Mathf.Clamp01(endValue), duration, target);
        public static Tweener DOPitch(this AudioSource target, float endValue, float duration) =>
            Tweens.Float(() => target.pitch, x => target.pitch = x, endValue, duration, target);

        /// <summary>Kills the tweens that have this component as target (completing them first when complete is set).</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
