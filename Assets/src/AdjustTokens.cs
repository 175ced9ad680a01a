/// <summary>
/// The Adjust event tokens the ads send; the real ones come from the Adjust dashboard.
/// </summary>
public static class AdjustTokens
{
    public const string REWARD_WATCHED = "YOUR_REWARD_WATCHED_TOKEN";
    public const string INTERSTITIAL_PLAYED = "YOUR_INTERSTITIAL_PLAYED_TOKEN";
}
