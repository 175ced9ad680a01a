// Stand-in for DOTween (DG.Tweening): the option types the game passes (the update loop and the rotation mode).
namespace DG.Tweening
{
    public enum UpdateType
    {
        Normal, Late, Fixed, Manual
    }

    public enum RotateMode
    {
        Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd
    }
}
