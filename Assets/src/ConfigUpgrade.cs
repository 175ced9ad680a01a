/// <summary>
/// One level of a floor type's upgrade: its cost, and the income and drop chance it multiplies by.
/// </summary>
public class ConfigUpgrade
{
    public double cost;
    public double fastupChanceMultiplier;
    public double fastupResourseMultiplier;
}
