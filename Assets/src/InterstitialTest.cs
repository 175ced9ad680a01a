/// <summary>
/// Remote config value: when interstitials are shown.
/// </summary>
public class InterstitialTest
{
    public Enums.InterstitialType Type;
}
