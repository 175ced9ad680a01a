using UnityEngine;

/// <summary>
/// Writes the ad log lines, with their details, to the Unity log.
/// </summary>
public static class logger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void Log(string message, object details)
    {
        Debug.Log(message + ": " + details);
    }

    public static void LogError(string message, string details)
    {
        Debug.LogError(message + ": " + details);
    }
}
