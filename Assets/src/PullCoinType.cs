/*
 * Two coin kinds: COIN is 0 and HARD is 1.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000BF")]
public enum PullCoinType
{
    [TokenAttribute(Token = "0x40005D4")]
    COIN = 0,
    [TokenAttribute(Token = "0x40005D5")]
    HARD = 1,
}
