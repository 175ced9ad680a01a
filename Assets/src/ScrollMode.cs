/*
 * Five scroll modes numbered 0 to 4: ENTER, SCROLL_UP, SCROLL_DOWN, UP_TO_TOP and EXIT.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000DA")]
public enum ScrollMode
{
    [TokenAttribute(Token = "0x400064C")]
    ENTER = 0,
    [TokenAttribute(Token = "0x400064D")]
    SCROLL_UP = 1,
    [TokenAttribute(Token = "0x400064E")]
    SCROLL_DOWN = 2,
    [TokenAttribute(Token = "0x400064F")]
    UP_TO_TOP = 3,
    [TokenAttribute(Token = "0x4000650")]
    EXIT = 4,
}
