/// <summary>
/// Time spans used by the UI, in seconds.
/// </summary>
public static class DateUtils
{
    public const float oneSecond = 1f;
}
