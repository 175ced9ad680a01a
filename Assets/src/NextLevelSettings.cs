/*
 * Pairs a layout string with a palette string, both plain references that may be null.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000CA")]
public class NextLevelSettings 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000613")]
    public string layout;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x4000614")]
    public string palette;
}
