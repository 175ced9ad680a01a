/*
 * Three modes, AUTO, TAP and SCROLL, with explicit values 0 to 2.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000CC")]
public enum GameMode
{
    [TokenAttribute(Token = "0x4000619")]
    AUTO = 0,
    [TokenAttribute(Token = "0x400061A")]
    TAP = 1,
    [TokenAttribute(Token = "0x400061B")]
    SCROLL = 2
}
