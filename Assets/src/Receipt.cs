/*
 * Struct of three strings, Store, TransactionID and Payload; a default Receipt has all three null.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000C0")]
public struct Receipt 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x0")]
    [TokenAttribute(Token = "0x40005D6")]
    public string Store;
    [FieldOffsetAttribute(Offset = "0x8")]
    [TokenAttribute(Token = "0x40005D7")]
    public string TransactionID;
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005D8")]
    public string Payload;
}
