// Stand-in for the Adjust attribution SDK (com.adjust.sdk), with no account: the events tracked and the consent given are kept.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string eventToken { get; }

        public AdjustEvent(string eventToken) { this.eventToken = eventToken; }
    }

    public static class Adjust
    {
        public static readonly List<string> Tracked = new List<string>();
        public static bool ConsentAccepted { get; private set; }

        public static void trackEvent(AdjustEvent adjustEvent) => Tracked.Add(adjustEvent.eventToken);

        public static void OnConsentFormAccepted() => ConsentAccepted = true;
    }
}
