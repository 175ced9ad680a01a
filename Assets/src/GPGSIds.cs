/*
 * Two leaderboard id strings as const fields; consts are copied into calling code at compile time,
 * so callers must be rebuilt after a change.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20001BC")]
public static class GPGSIds {
    // Fields
    [TokenAttribute(Token = "0x4000C75")]
    public const string leaderboard_moonest_towers = "YOUR_MOONEST_TOWERS_LEADERBOARD_ID";
    [TokenAttribute(Token = "0x4000C76")]
    public const string leaderboard_highest_towers = "YOUR_HIGHEST_TOWERS_LEADERBOARD_ID";
}
