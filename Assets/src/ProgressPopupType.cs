/*
 * Two popup kinds: MILESTONE is 0 and LANDMARK is 1.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000BE")]
public enum ProgressPopupType
{
    [TokenAttribute(Token = "0x40005D1")]
    MILESTONE = 0,
    [TokenAttribute(Token = "0x40005D2")]
    LANDMARK = 1,
}
