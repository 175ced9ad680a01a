/*
 * Response carrying a single int status field.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000B9")]
public class IapVerificationResponse 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005A9")]
    public int status;
}
