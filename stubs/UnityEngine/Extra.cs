// Stand-in for smaller parts of the Unity engine (UnityEngine.Rendering, UnityEngine.SceneManagement, UnityEngine.Networking).
using System;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = active };
        static string active = "Main";

        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
            active = sceneName;
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "").Replace("%20", "+");
        public void Dispose() { }
    }
}
