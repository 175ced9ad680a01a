// Stand-in for more of DOTween (DG.Tweening): SetRelative(bool), the unscaled-time switch and the play controls of a running tween
// (Duration, IsPlaying, IsComplete, Play, PlayForward, PlayBackwards).
namespace DG.Tweening
{
    /// <summary>
    /// Acts only on live top-level tweens; PlayBackwards here also turns auto-kill off, which
    /// DOTween's own PlayBackwards does not.
    /// </summary>
    public static class TweenControls
    {
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween => isRelative ? t.SetRelative() : t;

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween => t.SetUpdate(UpdateType.Normal, isIndependentUpdate);

        public static float Duration(this Tween t, bool includeLoops = true) => t == null ? 0 : includeLoops ? t.Full : t.duration;

        public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;

        public static bool IsComplete(this Tween t) => t != null && t.complete;

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.Free)
                t.isPlaying = !(t.backwards ? t.position <= 0 : t.complete);
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            if (t != null && t.Free)
            {
                t.backwards = false;
                t.Play();
            }
        }

        public static void PlayBackwards(this Tween t)
        {
            if (t != null && t.Free)
            {
                t.backwards = true;
                t.autoKill = false;
                t.Play();
            }
        }
    }
}
