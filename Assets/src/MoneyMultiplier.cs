/// <summary>
/// Remote config value: the double money talk multiplier.
/// </summary>
public class MoneyMultiplier
{
    public int multiplier;
}
