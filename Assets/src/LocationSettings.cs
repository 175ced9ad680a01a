/*
 * Per-location save record: its index, points and resources as ManagedDouble, floor type states,
 * floor history, next floors, a timestamp, milestone ids, characters, tasks and the displayed task
 * count, plus texture and platform names and obstacles.
 */
using System.Collections.Generic;
using Il2CppDummyDll;

[TokenAttribute(Token = "0x20000D2")]
public class LocationSettings 
{
    // Fields
    [FieldOffsetAttribute(Offset = "0x10")]
    [TokenAttribute(Token = "0x4000629")]
    public int index;
    [FieldOffsetAttribute(Offset = "0x18")]
    [TokenAttribute(Token = "0x400062A")]
    public ManagedDouble points;
    /// <summary>
    /// One ManagedDouble per resource, so the array length sets how many resource kinds the
    /// location stores.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x28")]
    [TokenAttribute(Token = "0x400062B")]
    public ManagedDouble[] resources;
    /// <summary>
    /// Array of structs: edit an element through floorTypes[i] so the change lands in the array and
    /// not in a copy.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x30")]
    [TokenAttribute(Token = "0x400062C")]
    public FloorTypeSettingsV2[] floorTypes;
    [FieldOffsetAttribute(Offset = "0x38")]
    [TokenAttribute(Token = "0x400062D")]
    public List<FloorSettings> floorsHistory;
    [FieldOffsetAttribute(Offset = "0x40")]
    [TokenAttribute(Token = "0x400062E")]
    public int lastFloorCount;
    [FieldOffsetAttribute(Offset = "0x48")]
    [TokenAttribute(Token = "0x400062F")]
    public int[] nextFloors;
    [FieldOffsetAttribute(Offset = "0x50")]
    [TokenAttribute(Token = "0x4000630")]
    public long lastTimestamp;
    /// <summary>
    /// A HashSet, so adding an id that is already present leaves the set unchanged; SettingsV1
    /// stores milestones as an int[] that can repeat ids.
    /// </summary>
    [FieldOffsetAttribute(Offset = "0x58")]
    [TokenAttribute(Token = "0x4000631")]
    public HashSet<int> milestones;
    [FieldOffsetAttribute(Offset = "0x60")]
    [TokenAttribute(Token = "0x4000632")]
    public CharacterSettings[] characters;
    [FieldOffsetAttribute(Offset = "0x68")]
    [TokenAttribute(Token = "0x4000633")]
    public TaskSettings[] tasks;
    [FieldOffsetAttribute(Offset = "0x70")]
    [TokenAttribute(Token = "0x4000634")]
    public int displayedTasksCount;
    public string texture;
    public string platformAtlas;
    public string platformsLeft;
    public string platformsCenter;
    public string platformsRight;
    public ObstacleLocation[] obstacles;
    /// <summary>
    /// The chosen character's name.
    /// </summary>
    public string character;
    /// <summary>
    /// The coins earned in the location; bought ones do not count.
    /// </summary>
    public double earned;
}
