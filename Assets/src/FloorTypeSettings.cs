/*
 * Serializable class storing a floor type's tier, pump and isOpen values as plain fields.
 */
using System;
using Il2CppDummyDll;

/// <summary>
/// A class, so arrays of it hold references and elements can be null; FloorTypeSettingsV2 has the
/// same fields as a struct using ManagedInt.
/// </summary>
[Serializable]
[TokenAttribute(Token = "0x20000C4")]
public class FloorTypeSettings 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005E9")]
    public int tier;
    [FieldOffsetAttribute(Offset = "0x14")]
    [TokenAttribute(Token = "0x40005EA")]
    public int pump;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x40005EB")]
    public bool isOpen;
}
