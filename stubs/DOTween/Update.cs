// Stand-in for DOTween (DG.Tweening): the sequence callbacks and Complete, on the replacement's tweens.
namespace DG.Tweening
{
    public static class TweenUpdateExtensions
    {
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s?.InsertCallback(s.duration, callback);

        public static void Complete(this Tween t)
        {
            if (t != null && t.Free)
                t.DoComplete();
        }
    }
}
