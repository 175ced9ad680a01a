// Stand-in for the AppMetrica (Yandex) analytics plugin: the types its interface names, and the reporter, with no account,
// keeping the events it is given in a list the tests read.
using System.Collections.Generic;

public struct YandexAppMetricaConfig
{
    public struct Coordinates
    {
    }
}

public class YandexAppMetricaErrorDetails
{
}

public class YandexAppMetricaUserProfile
{
}

public class YandexAppMetricaRevenue
{
}

public class AppMetrica
{
    public static AppMetrica Instance { get; } = new AppMetrica();

    /// <summary>The events reported, in order.</summary>
    public readonly List<(string Message, IDictionary<string, object> Parameters)> Events = new List<(string, IDictionary<string, object>)>();

    public void ReportEvent(string message, IDictionary<string, object> parameters) => Events.Add((message, parameters));
}
