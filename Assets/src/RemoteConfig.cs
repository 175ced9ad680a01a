/*
 * Turns remote config values stored as JSON strings into typed settings, passing a fallback JSON
 * for most keys in case the key has no value. ActivateAndLoadValues first awaits activation, then
 * registers the notifications default, then runs the callback.
 */
using System;
using System.Collections.Generic;
using Firebase.RemoteConfig;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

public class RemoteConfig
{
    private const string CAMERA_TYPE = "camera_type";
    private const string NOTIFICATIONS = "notifications";
    private const string INTERSTITIAL = "interstitial";
    private const string BALANCE = "balance";
    private const string DOUBLE_MONEY_TALK = "double_money_talk";
    /// <summary>
    /// Being async void, callers cannot await this; the callback is the only signal that loading
    /// finished, and a null callback is skipped.
    /// </summary>
    public static async void ActivateAndLoadValues(Action callback)
    {
        await FirebaseManager.ActivateAndLoadValues();
        SetDefaults();
        callback?.Invoke();
    }

    public static CameraTest GetCameraType()
    {
        // The anonymous object only gives the shape to parse into, so the JSON's Type field
        // becomes a CameraTest.
        return JsonConvert.DeserializeAnonymousType(RemoteConfigManager.GetString(CAMERA_TYPE, "{\"Type\": 0}"), new { Type = CameraTest.CAMERA_OLD }).Type;
    }

    public static int[] GetNotifications()
    {
        return JsonConvert.DeserializeObject<NotificationsTest>(RemoteConfigManager.GetString(NOTIFICATIONS)).notifications;
    }

    public static Enums.InterstitialType GetInterstitialType()
    {
        return JsonConvert.DeserializeObject<InterstitialTest>(RemoteConfigManager.GetString(INTERSTITIAL, "{\"Type\": 1}")).Type;
    }

    public static Enums.BalanceType GetBalanceType()
    {
        return JsonConvert.DeserializeObject<BalanceTest>(RemoteConfigManager.GetString(BALANCE, "{\"Type\": 0}")).Type;
    }

    public static int GetDoubleMoneyTalk()
    {
        return JsonConvert.DeserializeObject<MoneyMultiplier>(RemoteConfigManager.GetString(DOUBLE_MONEY_TALK, "{\"Condition\": 0}")).multiplier;
    }

    private static void SetDefaults()
    {
        // This default gives the notifications key the list [0, 1] when no remote value exists;
        // the task is not awaited.
        FirebaseRemoteConfig.DefaultInstance.SetDefaultsAsync(new Dictionary<string, object> { { NOTIFICATIONS, "{\"notifications\": [0, 1]}" } });
    }
}
