/*
 * Serializable save record with points, float resources, floor history, floor types, next floors
 * and a tutorialSteps int. AppleID is static, so it belongs to the type and is not part of any
 * serialized instance.
 */
using System;
using Il2CppDummyDll;

[Serializable]
[TokenAttribute(Token = "0x20000C3")]
public class Settings 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005E2")]
    public double points;
    /// <summary>
    /// Resources are float here but double in SettingsV1; a float keeps about seven significant
    /// digits, so large values lose precision.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x40005E3")]
    public float[] resources;
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x40005E4")]
    public FloorSettings[] floorsHistory;
    [FieldOffsetAttribute(Offset = "0x28")]
    [TokenAttribute(Token = "0x40005E5")]
    public int lastFloorCount;
    [FieldOffsetAttribute(Offset = "0x30")]
    [TokenAttribute(Token = "0x40005E6")]
    public FloorTypeSettings[] floorTypes;
    [FieldOffsetAttribute(Offset = "0x38")]
    [TokenAttribute(Token = "0x40005E7")]
    public int[] nextFloors;
    [FieldOffsetAttribute(Offset = "0x40")]
    [TokenAttribute(Token = "0x40005E8")]
    public int tutorialSteps;
    /// <summary>
    /// The App Store id of the game, for the review link of iOS builds.
    /// </summary>
    public static string AppleID;
}
