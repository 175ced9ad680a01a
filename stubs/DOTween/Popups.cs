// Stand-in for more of DOTween (DG.Tweening): the punch of a scale and rewinding a tween.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class PopupTweens
    {
        /// <summary>Swings the scale by punch and back vibrato times, fading out, and ends at the scale it started from.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 start = Vector3.zero;
            return Tweens.Float(() => { start = target.localScale; return 0f; },
                t => target.localScale = start + punch * ((float)Math.Sin(t * Math.PI * vibrato) * (1 - t)), 1f, duration, target).SetEase(Ease.Linear);
        }

        /// <summary>Goes back to the start and pauses there.</summary>
        public static void Rewind(this Tween t)
        {
            if (t != null && t.Free)
                t.GotoTime(0, false);
        }
    }
}
