/// <summary>
/// Holds one private constant, the attribute name "name".
/// </summary>
public class YandexAppMetricaNameAttribute
{
    private const string AttributeName = "name";
}
