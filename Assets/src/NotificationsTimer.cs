/// <summary>
/// When each reminder fires, in seconds: the n-th (from 0) after 4 hours doubled n times, at most a week.
/// </summary>
public static class NotificationsTimer
{
    public static float GetNotificationTime(int index)
    {
        return System.Math.Min(4 << System.Math.Clamp(index, 0, 6), 168) * 3600f;
    }
}
