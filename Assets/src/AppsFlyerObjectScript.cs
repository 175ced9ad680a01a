/*
 * Awake hands the inspector's dev key and app id to the AppsFlyer SDK, with this object as the
 * listener for conversion and attribution results, and then starts it. SendEvent reports a named
 * event, and each callback below just logs what the SDK returns.
 */
using System.Collections.Generic;
using AppsFlyerSDK;
using UnityEngine;

/// <summary>
/// Starts AppsFlyer, sends it the game's events and receives the conversion data.
/// </summary>
public class AppsFlyerObjectScript : MonoBehaviour, IAppsFlyerConversionData
{
    public string devKey;
    public string appID;

    private void Awake()
    {
        AppsFlyer.initSDK(devKey, appID, this);
        AppsFlyer.startSDK();
    }

    public void SendEvent(string eventName)
    {
        // The empty dictionary sends the event with no values attached.
        AppsFlyer.sendEvent(eventName, new Dictionary<string, string>());
    }

    public void onConversionDataSuccess(string conversionData)
    {
        Debug.Log("AppsFlyer conversion data: " + conversionData);
    }

    public void onConversionDataFail(string error)
    {
        Debug.LogError("AppsFlyer conversion data failed: " + error);
    }

    public void onAppOpenAttribution(string attributionData)
    {
        Debug.Log("AppsFlyer app open attribution: " + attributionData);
    }

    public void onAppOpenAttributionFailure(string error)
    {
        Debug.LogError("AppsFlyer app open attribution failed: " + error);
    }
}
