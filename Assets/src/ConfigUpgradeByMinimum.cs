/// <summary>
/// An upgrade that shortens a floor's build time instead of costing money: the time it takes and the speedup it gives.
/// </summary>
public class ConfigUpgradeByMinimum : ConfigUpgrade
{
    public double time;
    public double speedup;
}
