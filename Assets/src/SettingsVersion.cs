/// <summary>
/// Settings version numbers as static readonly ints, which cannot change after the type is
/// initialized.
/// </summary>
public class SettingsVersion
{
    public static readonly int LAST;
    public static readonly int TASKS;
    public static readonly int BOOSTERS;
    public static readonly int XOR;
    public static readonly int CHARACTERS;
    public static readonly int LOCATIONS;
    public static readonly int OLD;
}
