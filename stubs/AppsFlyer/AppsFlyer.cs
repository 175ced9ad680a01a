// Stand-in for the AppsFlyer attribution SDK (AppsFlyerSDK), with no account: it starts and keeps the events sent after the start.
using System.Collections.Generic;
using UnityEngine;

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        public static readonly List<(string Name, Dictionary<string, string> Values)> Events = new List<(string, Dictionary<string, string>)>();
        static bool started;

        public static void initSDK(string devKey, string appID, MonoBehaviour gameObject) => started = false;

        public static void startSDK() => started = true;

        public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
        {
            if (started)
                Events.Add((eventName, eventValues));
            else
                Debug.LogError("AppsFlyer: not started, event dropped: " + eventName);
        }
    }
}
