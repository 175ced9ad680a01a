// Stand-in for Unity Mobile Notifications on Android (Unity.Notifications.Android): registered channels, the notifications
// scheduled (kept in a list, cancelled by id) and the notification the app was opened from (set by a test's own call).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public enum Importance
    {
        None,
        Low,
        Default,
        High
    }

    public struct AndroidNotificationChannel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Importance Importance { get; set; }
    }

    public struct AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
        public Color? Color { get; set; }
    }

    public class AndroidNotificationIntentData
    {
        public int Id { get; internal set; }
        public string Channel { get; internal set; }
        public AndroidNotification Notification { get; internal set; }
    }

    public static class AndroidNotificationCenter
    {
        static readonly HashSet<string> channels = new HashSet<string>();
        static AndroidNotificationIntentData opened;

        /// <summary>The notifications scheduled and not cancelled.</summary>
        public static readonly List<AndroidNotificationIntentData> Scheduled = new List<AndroidNotificationIntentData>();

        /// <summary>A test's own call: the player taps the scheduled notification with this id; the next start comes from it.</summary>
        public static void OpenFrom(int id) => opened = Scheduled.Find(n => n.Id == id);

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel) => channels.Add(channel.Id);

        public static void SendNotificationWithExplicitID(AndroidNotification notification, string channelId, int id)
        {
            if (!channels.Contains(channelId))
            {
                Debug.LogError("Notification channel not registered: " + channelId);
                return;
            }
            CancelNotification(id);
            Scheduled.Add(new AndroidNotificationIntentData { Id = id, Channel = channelId, Notification = notification });
            Debug.Log("Notification scheduled: " + notification.Title + " in " + Math.Round((notification.FireTime - DateTime.Now).TotalSeconds) + " s");
        }

        public static void CancelNotification(int id) => Scheduled.RemoveAll(n => n.Id == id);

        public static void CancelAllScheduledNotifications()
        {
            Debug.Log("Notifications cancelled: " + Scheduled.Count);
            Scheduled.Clear();
        }

        public static void CancelAllDisplayedNotifications() => Scheduled.RemoveAll(n => n.Notification.FireTime <= DateTime.Now);

        /// <summary>The notification this start of the app came from (asked once per start).</summary>
        public static AndroidNotificationIntentData GetLastNotificationIntent()
        {
            var intent = opened;
            opened = null;
            return intent;
        }
    }
}
