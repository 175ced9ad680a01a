using Firebase.RemoteConfig;

/// <summary>
/// Reads a remote config string, or the given default when the key has no value, fetched or default.
/// </summary>
public static class RemoteConfigManager
{
    public static string GetString(string key, string defaultValue = null)
    {
        ConfigValue value = FirebaseRemoteConfig.DefaultInstance.GetValue(key);
        return value.Source == ValueSource.StaticValue ? defaultValue : value.StringValue;
    }
}
