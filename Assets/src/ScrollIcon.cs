/*
 * Three icons, EYE, UP and EXIT, numbered 0 to 2.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000D9")]
public enum ScrollIcon
{
    [TokenAttribute(Token = "0x4000648")]
    EYE = 0,
    [TokenAttribute(Token = "0x4000649")]
    UP = 1,
    [TokenAttribute(Token = "0x400064A")]
    EXIT = 2,
}
