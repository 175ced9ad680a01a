// Stand-in for Unity's UI package (UnityEngine.UI): LayoutRebuilder (nothing is laid out here, so a rebuild has nothing to do).
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
