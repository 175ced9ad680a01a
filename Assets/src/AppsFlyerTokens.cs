/// <summary>
/// The AppsFlyer event names the ads send.
/// </summary>
public static class AppsFlyerTokens
{
    public const string REWARD_WATCHED = "reward_watched";
    public const string INTERSTITIAL_PLAYED = "interstitial_played";
}
