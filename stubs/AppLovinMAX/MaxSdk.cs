// Stand-in for AppLovin MAX (MaxSdk, MaxSdkCallbacks, MaxSdkBase), with no account: an ad loads a second after it is asked for,
// shows, and plays for five seconds to its end (a rewarded one then rewards), all through the SDK's callbacks. Loads fail while the
// network is off; a test's own call makes loads fail or closes the ad before its end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaxSdkBase
{
    public class SdkConfiguration
    {
    }

    public struct Reward
    {
        public string Label;
        public int Amount;
    }
}

public static class MaxSdkCallbacks
{
    public class Ads
    {
        public Action<string> OnAdLoadedEvent, OnAdDisplayedEvent, OnAdClickedEvent, OnAdHiddenEvent;
        public Action<string, int> OnAdLoadFailedEvent, OnAdDisplayFailedEvent;
        public Action<string, MaxSdkBase.Reward> OnAdReceivedRewardEvent;
    }

    public static Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;
    public static Ads Rewarded { get; internal set; } = new Ads();
    public static Ads Interstitial { get; internal set; } = new Ads();
}

public static class MaxSdk
{
    public const float LoadTime = 1f;
    public const float AdTime = 5f;
    const int NoFill = 204;

    static readonly List<(float at, Action action)> timers = new List<(float, Action)>();
    static readonly HashSet<string> loaded = new HashSet<string>();
    static (string id, MaxSdkCallbacks.Ads ads) showing;

    /// <summary>A test's own setting: while true, every load fails (no fill).</summary>
    public static bool LoadsFail;

    public static string SdkKey { get; private set; }

    /// <summary>A new start of the app (for tests): the callbacks, loads and timers of the last run are dropped.</summary>
    public static void Reset()
    {
        MaxSdkCallbacks.OnSdkInitializedEvent = null;
        MaxSdkCallbacks.Rewarded = new MaxSdkCallbacks.Ads();
        MaxSdkCallbacks.Interstitial = new MaxSdkCallbacks.Ads();
        timers.Clear();
        loaded.Clear();
        showing = default;
        LoadsFail = false;
    }

    public static void SetSdkKey(string sdkKey) => SdkKey = sdkKey;

    public static void InitializeSdk() => After(0f, () => MaxSdkCallbacks.OnSdkInitializedEvent?.Invoke(new MaxSdkBase.SdkConfiguration()));

    public static void LoadRewardedAd(string adUnitId) => Load(adUnitId, MaxSdkCallbacks.Rewarded);

    public static void LoadInterstitial(string adUnitId) => Load(adUnitId, MaxSdkCallbacks.Interstitial);

    public static void ShowRewardedAd(string adUnitId) => Show(adUnitId, MaxSdkCallbacks.Rewarded, true);

    public static void ShowInterstitial(string adUnitId) => Show(adUnitId, MaxSdkCallbacks.Interstitial, false);

    /// <summary>A test's own call: the player closes the ad that is showing before its end.</summary>
    public static void CloseAd()
    {
        var (id, ads) = showing;
        showing = default;
        ads?.OnAdHiddenEvent?.Invoke(id);
    }

    static void Load(string id, MaxSdkCallbacks.Ads ads) => After(LoadTime, () =>
    {
        if (LoadsFail || Application.internetReachability == NetworkReachability.NotReachable)
            ads.OnAdLoadFailedEvent?.Invoke(id, NoFill);
        else
        {
            loaded.Add(id);
            ads.OnAdLoadedEvent?.Invoke(id);
        }
    });

    static void Show(string id, MaxSdkCallbacks.Ads ads, bool rewarded)
    {
        if (showing.id != null || !loaded.Remove(id))
        {
            ads.OnAdDisplayFailedEvent?.Invoke(id, -1);
            return;
        }
        showing = (id, ads);
        ads.OnAdDisplayedEvent?.Invoke(id);
        After(AdTime, () =>
        {
            if (showing.ads != ads)
                return;
            showing = default;
            if (rewarded)
                ads.OnAdReceivedRewardEvent?.Invoke(id, new MaxSdkBase.Reward { Label = "reward", Amount = 1 });
            ads.OnAdHiddenEvent?.Invoke(id);
        });
    }

    static void After(float seconds, Action action)
    {
        timers.Add((Time.time + seconds, action));
        Engine.Updated -= Tick;
        Engine.Updated += Tick;
    }

    static void Tick()
    {
        foreach (var timer in timers.ToArray())
            if (timer.at <= Time.time && timers.Remove(timer))
                timer.action();
    }
}
