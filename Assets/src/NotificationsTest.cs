/// <summary>
/// Remote config value: the indexes of the notification texts.
/// </summary>
public class NotificationsTest
{
    public int[] notifications;
}
