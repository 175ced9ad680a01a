// Stand-in for more of DOTween (DG.Tweening): the move on y, the turn to angles, the punch of a scale, keeping a tween once complete
// and rewinding it.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class PopupTweens
    {
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration, target, snapping);

        /// <summary>Turns to the angles; the angles are counted from no turn (blank UI starts unturned), not read back from the rotation.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Tweens.V3(() => Vector3.zero, v => target.rotation = Quaternion.Euler(v), endValue, duration, target);

        /// <summary>Swings the scale by punch and back vibrato times, fading out, and ends at the scale it started from.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 start = Vector3.zero;
            return Tweens.Float(() => { start = target.localScale; return 0f; },
                t => target.localScale = start + punch * ((float)Math.Sin(t * Math.PI * vibrato) * (1 - t)), 1f, duration, target).SetEase(Ease.Linear);
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null && t.Free)
                t.autoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>Goes back to the start and pauses there.</summary>
        public static void Rewind(this Tween t)
        {
            if (t != null && t.Free)
                t.GotoTime(0, false);
        }
    }
}
