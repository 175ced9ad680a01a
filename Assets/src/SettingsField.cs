/// <summary>
/// Names of saved settings fields as static strings, such as version, points, resources and
/// milestones; each is null until code assigns it.
/// </summary>
public class SettingsField
{
    public static string VERSION;
    public static string POINTS;
    public static string RESOURCES;
    public static string FLOORS_HISTORY;
    public static string LAST_FLOOR_COUNT;
    public static string FLOOR_TYPES;
    public static string NEXT_FLOORS;
    public static string TUTORIAL_STEPS;
    public static string LAST_TIMESTAMP;
    public static string PURCHASES;
    public static string MILESTONES;
    public static string TEST_CAKE;
    public static string HARD;
}
