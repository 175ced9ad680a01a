// Stand-in for Unity's UI package (UnityEngine.UI): RawImage (a plain holder of its texture and colour) and LayoutRebuilder (nothing
// is laid out here, so a rebuild has nothing to do).
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
