using System.Threading.Tasks;
using Firebase.RemoteConfig;

/// <summary>
/// Fetches the remote config values and activates them.
/// </summary>
public static class FirebaseManager
{
    public static Task ActivateAndLoadValues()
    {
        return FirebaseRemoteConfig.DefaultInstance.FetchAndActivateAsync();
    }
}
