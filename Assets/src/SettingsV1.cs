/*
 * Save record carrying a version number, points, double resources, floor history and types, next
 * floors, tutorial steps, a long timestamp, purchases, milestones, testCake and a hard int.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000C7")]
public class SettingsV1 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x40005F6")]
    public int version;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x40005F7")]
    public double points;
    [FieldOffsetAttribute(Offset = "0x20")]
    [TokenAttribute(Token = "0x40005F8")]
    public double[] resources;
    [FieldOffsetAttribute(Offset = "0x28")]
    [TokenAttribute(Token = "0x40005F9")]
    public FloorSettings[] floorsHistory;
    [FieldOffsetAttribute(Offset = "0x30")]
    [TokenAttribute(Token = "0x40005FA")]
    public int lastFloorCount;
    [FieldOffsetAttribute(Offset = "0x38")]
    [TokenAttribute(Token = "0x40005FB")]
    public FloorTypeSettings[] floorTypes;
    [FieldOffsetAttribute(Offset = "0x40")]
    [TokenAttribute(Token = "0x40005FC")]
    public int[] nextFloors;
    [FieldOffsetAttribute(Offset = "0x48")]
    [TokenAttribute(Token = "0x40005FD")]
    public int tutorialSteps;
    [FieldOffsetAttribute(Offset = "0x50")]
    [TokenAttribute(Token = "0x40005FE")]
    public long lastTimestamp;
    /// <summary>
    /// A string array, so the same id can appear twice; SettingsV2 keeps purchases in a
    /// HashSet&lt;string&gt; instead.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x58")]
    [TokenAttribute(Token = "0x40005FF")]
    public string[] purchases;
    /// <summary>
    /// Also an int[] that allows repeats, where LocationSettings uses a HashSet&lt;int&gt;.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x60")]
    [TokenAttribute(Token = "0x4000600")]
    public int[] milestones;
    [FieldOffsetAttribute(Offset = "0x68")]
    [TokenAttribute(Token = "0x4000601")]
    public int[] testCake;
    [FieldOffsetAttribute(Offset = "0x70")]
    [TokenAttribute(Token = "0x4000602")]
    public int hard;
}
