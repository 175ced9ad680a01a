/*
 * Payload class for a purchase verification request: the receipt data, a consumable flag, the
 * product id, and bid and platform strings.
 */
using Il2CppDummyDll;

/// <summary>
/// receiptData and productId carry JsonPropertyAttribute, so their JSON key names are set there;
/// the other three fields use the serializer's default naming.
/// </summary>
[TokenAttribute(Token = "0x20000B8")]
public class IapVerificationRequest 
{
    // Fields
    [AttributeAttribute(Name = "JsonPropertyAttribute", RVA = "0x52B144", Offset = "0x52B144")]
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005A4")]
    public string receiptData;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x40005A5")]
    public bool consumable;
    [AttributeAttribute(Name = "JsonPropertyAttribute", RVA = "0x52B17C", Offset = "0x52B17C")]
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x40005A6")]
    public string productId;
    [FieldOffsetAttribute(Offset = "0x28")]
    [TokenAttribute(Token = "0x40005A7")]
    public string bid;
    [FieldOffsetAttribute(Offset = "0x30")]
    [TokenAttribute(Token = "0x40005A8")]
    public string platform;
}
