// Stand-in for the Unity engine's Screen: the size of the screen in pixels, a phone's portrait screen unless a test sets it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }
}
