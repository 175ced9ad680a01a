// Stand-in for DOTween (DG.Tweening): the update settings, the sequence callbacks and Complete, on the replacement's tweens.
namespace DG.Tweening
{
    public enum UpdateType
    {
        Normal,
        Late,
        Fixed,
        Manual
    }

    public static class TweenUpdateExtensions
    {
        /// <summary>An independent tween runs on unscaled time, so it plays on while the time scale is zero.</summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.active && !t.locked)
                t.independent = isIndependentUpdate;
            return t;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s?.InsertCallback(s.duration, callback);

        public static void Complete(this Tween t)
        {
            if (t != null && t.Free)
                t.DoComplete();
        }
    }
}
