// Stand-in for DOTween (DG.Tweening): the parts the bonus scenes use: rotating, moving, colouring and punching shortcuts, colour tweens,
// playing and moving tweens by id, and the step-complete and auto-kill settings.
using System;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static partial class DOTween
    {
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Tweens.Make(new Tweener(), getter, setter, endValue, duration, null, BonusTweens.LerpColor, (a, b) => a + b);

        /// <summary>Plays the tweens with this id or target; returns how many.</summary>
        public static int Play(object targetOrId) => Each(targetOrId, t => t.Free, t => t.isPlaying = true);

        /// <summary>Sends the tweens with this id or target to a time.</summary>
        public static int Goto(object targetOrId, float to, bool andPlay = false) => Each(targetOrId, t => t.Free, t => t.GotoTime(to, andPlay));
    }

    internal static class BonusTweens
    {
        internal static Color LerpColor(Tweener t, Color a, Color b, float f) => a + (b - a) * f;
    }

    public static class BonusShortcutExtensions
    {
        /// <summary>Turns to the angles (FastBeyond360 keeps whole turns), or by them in world space with WorldAxisAdd.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = Quaternion.identity;
            if (mode == RotateMode.WorldAxisAdd)
                return Tweens.V3(() => { start = target.rotation; return Vector3.zero; }, v => target.rotation = Quaternion.Euler(v) * start, endValue, duration, target);
            return Tweens.V3(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, target);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion start = Quaternion.identity;
            return Tweens.Float(() => { start = target.rotation; return 0f; }, f => target.rotation = Quaternion.Slerp(start, endValue, f), 1f, duration, target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweens.V3(() => target.localPosition, v => target.localPosition = v, endValue, duration, target, snapping);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration, target, snapping);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            Tweens.Make(new Tweener(), () => target.color, c => target.color = c, endValue, duration, target, BonusTweens.LerpColor, (a, b) => a + b);

        /// <summary>Shakes about the start position by punch, vibrato times, each swing smaller by elasticity, and ends there.</summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return Tweens.Float(() => { start = target.localPosition; return 0f; }, f => target.localPosition = start + punch *
                ((float)Math.Sin(f * Math.PI * (vibrato + 1)) * (1f - f * Mathf.Clamp01(elasticity))), 1f, duration, target, snapping);
        }
    }

    public static class BonusTweenExtensions
    {
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
                t.onStepComplete = action;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween
        {
            if (t != null && t.active && !t.locked)
                t.autoKill = autoKill;
            return t;
        }
    }
}
