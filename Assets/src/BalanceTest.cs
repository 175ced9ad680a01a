/// <summary>
/// Remote config value: the balance in use.
/// </summary>
public class BalanceTest
{
    public Enums.BalanceType Type;
}
