using System;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;
#if UNITY_ANDROID
using Unity.Notifications.Android;
#endif
#if UNITY_IOS
using Unity.Notifications.iOS;
#endif

public class NotificationController : MonoBehaviour
{
    private const string QUEUE_END_NOTIFICATION = "end_of_the_queue";
    private const string REMINDER_NOTIFICATION = "reminder_";
    
#if UNITY_ANDROID && UNITY_IOS
    #error "You cannot support Android and iOS at the same time with Mobile Notifications package. Choose one."
#endif
#if UNITY_ANDROID
    private const string CATEGORY_IDENTIFIER = "tower_craft_category";
    private const string THREAD_IDENTIFIER = "tower_craft_thread";
#endif
#if UNITY_IOS
    private const string CATEGORY_IDENTIFIER = "tower_craft_category";
    private const string THREAD_IDENTIFIER = "tower_craft_thread";
#endif
    private int[] configNotifications;

    [SerializeField] private Color androidNotificationAccentColor;

    private const string CHANNEL_ID = "tower_craft_channel";

    private void Awake()
    {
#if UNITY_ANDROID
        AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel { Id = CHANNEL_ID, Name = CHANNEL_ID, Importance = Importance.Default });
#endif
    }

    private void Start()
    {
        SetConfigNotifications(RemoteConfig.GetNotifications());
        CheckIfAppWasOpenedFromNotification();
    }

    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            RemoveAllNotifications();
            return;
        }
        GameController.Instance.UpdateNotifications();
        LevelsController levels = Controller.levels;
        if (!levels.queue.Empty())
            ScheduleQueueEndNotification((levels.sequence.GetCountToEnd() + levels.queue.Count * levels.sequence.GetSequenceLength()) / levels.blocksPerSecond);
    }

    public void ScheduleQueueEndNotification(float seconds)
    {
        if (configNotifications.IsNullOrEmpty()) return;
        
        var index = Random.Range(0, configNotifications.Length);
        PlayerPrefs.SetInt("NotificationLoopIndex", index);
        ScheduleNotification(QUEUE_END_NOTIFICATION, 
                             Localization.instance[QUEUE_END_NOTIFICATION + "_title"], 
                             Localization.instance[QUEUE_END_NOTIFICATION + "_body_" + configNotifications[index]],
                             string.Empty,
                             seconds);
    }

    public void ScheduleGlobalNotifications(int levelsCount, int id)
    {
        if (configNotifications.IsNullOrEmpty()) return;

        var index = Mathf.Max(PlayerPrefs.GetInt("NotificationLoopIndex", 0) + id, 0);
        
        if (index >= configNotifications.Length)
        {
            index = (index - configNotifications.Length) % configNotifications.Length;
        }
        
        
        ScheduleNotification(REMINDER_NOTIFICATION + levelsCount, 
                             Localization.instance[REMINDER_NOTIFICATION + levelsCount + "_title"], 
                             Localization.instance[REMINDER_NOTIFICATION + levelsCount + "_body_" + configNotifications[index]],
                             string.Empty,
                             NotificationsTimer.GetNotificationTime(levelsCount - 1));
    }

    public void RemoveAllNotifications()
    {
#if UNITY_ANDROID
        AndroidNotificationCenter.CancelAllScheduledNotifications();
        AndroidNotificationCenter.CancelAllDisplayedNotifications();
#endif
#if UNITY_IOS
        iOSNotificationCenter.RemoveAllScheduledNotifications();
        iOSNotificationCenter.RemoveAllDeliveredNotifications();
#endif
    }

    
    internal void SetConfigNotifications(int[] notifications)
    {
        this.configNotifications = notifications;
    }

    private void ScheduleNotification(string identifier, string title, string body, string subtitle, float seconds)
    {
#if UNITY_ANDROID
        AndroidNotificationCenter.CancelNotification(identifier.GetHashCode());
        
        var notification = new AndroidNotification();
        
        notification.Color = androidNotificationAccentColor;
        notification.FireTime = DateTime.Now.AddSeconds(seconds);
        notification.Text = body;
        notification.Title = title;
        
        AndroidNotificationCenter.SendNotificationWithExplicitID(notification, CHANNEL_ID, identifier.GetHashCode());
#endif

#if UNITY_IOS
        // You can specify a custom identifier which can be used to cancel or replace notifications later.
        // You can also use it as a group identifier when creating a notification group.
        if (identifier.Equals(REMINDER_NOTIFICATION) || identifier.Equals(QUEUE_END_NOTIFICATION))
            identifier += Random.Range(0, 100000);
        
        // Creating a time-based trigger requires a time interval and whether the trigger should repeat.
        var timeTrigger = new iOSNotificationTimeIntervalTrigger()
        {
            TimeInterval = new TimeSpan(0, 0, 0, Mathf.FloorToInt(seconds), Mathf.RoundToInt(seconds % 1 * 1000)),
            Repeats = false
        };

        var notification = new iOSNotification()
        {
            // You can optionally specify a custom identifier which can be used to 
            //     manage the notification later.
            // If you don't provide one, a unique string will be generated automatically.
            Identifier = identifier,
            Title = title,
            Body = body,
            Subtitle = subtitle,
            Badge = 1,
            ShowInForeground = true,
            ForegroundPresentationOption = (PresentationOption.Alert | PresentationOption.Sound | PresentationOption.Badge),
            CategoryIdentifier = CATEGORY_IDENTIFIER,
            ThreadIdentifier = THREAD_IDENTIFIER,
            Trigger = timeTrigger,
        };

        iOSNotificationCenter.ScheduleNotification(notification);
#endif
    }


    internal static void CheckIfAppWasOpenedFromNotification()
    {
#if UNITY_ANDROID
        var notification = AndroidNotificationCenter.GetLastNotificationIntent();
        
        if (notification == null) return;

        AndroidNotificationCenter.CancelNotification(notification.Id);

        var isQueueEndNotification = notification.Notification.Title == Localization.instance[QUEUE_END_NOTIFICATION + "_title"];
            
        if (isQueueEndNotification)
            Analytics.OpenedFromNotification(QUEUE_END_NOTIFICATION);
        else
            Analytics.OpenedFromNotification(REMINDER_NOTIFICATION);
#endif
    }
}
