// Stand-in for the Unity UI image's SetNativeSize, which sizes an image to its sprite: blank placeholder art has no size of its own,
// so the image keeps the size it has.
namespace UnityEngine.UI
{
    public static class NativeSize
    {
        public static void SetNativeSize(this Image image) { }
    }
}
