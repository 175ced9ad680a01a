using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The local save: SettingsV2 kept as JSON in Application.persistentDataPath.
/// </summary>
public static class Local
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "settings.json");

    /// <summary>
    /// The saved settings, or the given ones when nothing is saved yet.
    /// </summary>
    public static SettingsV2 GetSettings(SettingsV2 settings)
    {
        if (!File.Exists(FilePath))
            return settings;
        return JsonConvert.DeserializeObject<SettingsV2>(File.ReadAllText(FilePath));
    }

    public static void SaveSettings(GameController game)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(game.settings));
    }
}
