/// <summary>
/// Holds the constant "customCounter" and a private read-only string key.
/// </summary>
public class YandexAppMetricaCounterAttribute
{
    private const string AttributeName = "customCounter";

    private readonly string _key;
}
