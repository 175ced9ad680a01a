/*
 * Struct holding the float lastEllapsed and four int values for the floors scroll:
 * lastSequenceIndex, lastFloor, remainingForNextFloors and lastOffset.
 */
using Il2CppDummyDll;

/// <summary>
/// A value type: assigning it copies all five fields, so changing the copy leaves the stored one as
/// it was.
/// </summary>
[TokenAttribute(Token = "0x20000D8")]
public struct FloorsScrollSettings 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x0")]
    [TokenAttribute(Token = "0x4000642")]
    public float lastEllapsed;
    [FieldOffsetAttribute(Offset = "0x4")]
    [TokenAttribute(Token = "0x4000643")]
    public int lastSequenceIndex;
    [FieldOffsetAttribute(Offset = "0x8")]
    [TokenAttribute(Token = "0x4000644")]
    public int lastFloor;
    [FieldOffsetAttribute(Offset = "0xC")]
    [TokenAttribute(Token = "0x4000645")]
    public int remainingForNextFloors;
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000646")]
    public int lastOffset;
}
