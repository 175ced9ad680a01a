/*
 * Holds the same tier, pump and isOpen data as FloorTypeSettings, but as a struct whose numbers
 * are ManagedInt.
 */
using System;
using Il2CppDummyDll;

/// <summary>
/// An element read from an array is a copy, so change it through the array index for the stored
/// element to update.
/// </summary>
[Serializable]
[TokenAttribute(Token = "0x20000C5")]
public struct FloorTypeSettingsV2 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x0")]
    [TokenAttribute(Token = "0x40005EC")]
    public ManagedInt tier;
    [FieldOffsetAttribute(Offset = "0x8")]
    [TokenAttribute(Token = "0x40005ED")]
    public ManagedInt pump;
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005EE")]
    public bool isOpen;
}
