// Stand-in for the Unity engine's application services (UnityEngine): Application (the platform the program runs on, frame rate,
// the system language from the SYSTEM_LANGUAGE variable, the folder that persists between runs; not the editor; the network
// reachability a test or the player driver sets; URLs asked to open are kept in a list), PlayerPrefs (kept in a JSON file in that
// folder), SceneManager (records the scene asked for) and Renderer (a plain holder of its materials).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        English = 10,
        French = 14,
        Indonesian = 20,
        Italian = 21,
        Polish = 27,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        Ukrainian = 38,
        Unknown = 42
    }

    public static class Application
    {
        public static RuntimePlatform platform =>
            OperatingSystem.IsAndroid() ? RuntimePlatform.Android : OperatingSystem.IsIOS() ? RuntimePlatform.IPhonePlayer
            : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static int targetFrameRate { get; set; } = -1;

        public static string identifier => "com.example.game";

        /// <summary>The folder that holds the game's Resources folder: the program's own.</summary>
        public static string dataPath => AppContext.BaseDirectory;

        /// <summary>Set by a test or the player driver; reachable until then.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The URLs asked to open, oldest first.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("Open URL: " + url);
        }

        /// <summary>The PERSISTENT_DATA_PATH variable, else PersistentData beside the program; tests set their own.</summary>
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(AppContext.BaseDirectory, "PersistentData");

        /// <summary>The SYSTEM_LANGUAGE variable (a language name, such as Russian), else English; a name not listed is Unknown.</summary>
        public static SystemLanguage systemLanguage { get; set; } = Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE") is string name
            ? Enum.TryParse(name, true, out SystemLanguage language) ? language : SystemLanguage.Unknown : SystemLanguage.English;

        public static bool isEditor => false;
    }

    public static class PlayerPrefs
    {
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Read() =>
            System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(prefs));
        }

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out var value) ? Convert.ToInt32(value) : defaultValue;
    }

    public partial class Renderer : Component
    {
        public Material[] sharedMaterials = { null };
        public bool enabled { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public Material sharedMaterial { get => sharedMaterials[0] ??= new Material(); set => sharedMaterials[0] = value; }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
        public Material[] materials { get => (Material[])sharedMaterials.Clone(); set => sharedMaterials = (Material[])value.Clone(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loaded { get; private set; }

        public static void LoadScene(string sceneName) => loaded = sceneName;
    }
}
