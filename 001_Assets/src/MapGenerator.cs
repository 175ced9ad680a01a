using System.Collections.Generic;
using System.IO;
using Assets.App.Scripts.Model;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x20000A6")]
public class MapGenerator
{
    [Token(Token = "0x40004D0")]
    [FieldOffset(Offset = "0x10")]
    public FloorType cur;
    [Token(Token = "0x40004D1")]
    [FieldOffset(Offset = "0x18")]
    public int height;
    [Token(Token = "0x40004D2")]
    [FieldOffset(Offset = "0x20")]
    private Dictionary<string, MeshBlock> blocks;
    [Token(Token = "0x40004D3")]
    [FieldOffset(Offset = "0x28")]
    private MeshBlock error;
    [Token(Token = "0x40004D4")]
    [FieldOffset(Offset = "0x30")]
    public FloorType forNext;
    [Token(Token = "0x40004D5")]
    [FieldOffset(Offset = "0x0")]
    private static List<BlockInfo> sequence;
    [Token(Token = "0x40004D6")]
    [FieldOffset(Offset = "0x38")]
    private HashSet<int> tempLast;
    [Token(Token = "0x40004D7")]
    [FieldOffset(Offset = "0x40")]
    private readonly Vector3Int center;
    [Token(Token = "0x40004D8")]
    [FieldOffset(Offset = "0x4C")]
    private Vector3Int around;
    [Token(Token = "0x40004D9")]
    [FieldOffset(Offset = "0x8")]
    private static byte XS_MASK;
    [Token(Token = "0x40004DA")]
    [FieldOffset(Offset = "0x9")]
    private static byte YS_MASK;
    [Token(Token = "0x40004DB")]
    [FieldOffset(Offset = "0xA")]
    private static byte ZS_MASK;
    [Token(Token = "0x40004DC")]
    [FieldOffset(Offset = "0xB")]
    private static byte D_MASK;
    [Token(Token = "0x40004DD")]
    [FieldOffset(Offset = "0xC")]
    private static byte ITEM_MASK;
    [Token(Token = "0x1700005B")]
    public FloorSettings forNextSettings
    {
        [Token(Token = "0x60004E5")]
        [Address(Offset = "0xAFDD6C")]
        get => default;
    }

    [Token(Token = "0x60004E7")]
    [Address(Offset = "0xAFDE14")]
    private int Rand(int min, int max) => default;

    [Token(Token = "0x60004E8")]
    [Address(Offset = "0xAFDE24")]
    private bool Rand() => default;

    [Token(Token = "0x60004E9")]
    [Address(Offset = "0xAFDE4C")]
    public List<BlockInfo> GenerateNextLevel()
    {
        return null;
    }

    [Token(Token = "0x60004EA")]
    [Address(Offset = "0xAFED50")]
    private void SwapFloors()
    {
    }

    [Token(Token = "0x60004EB")]
    [Address(Offset = "0xAFED64")]
    public void NullifyLastFloor()
    {
    }

    [Token(Token = "0x60004EC")]
    [Address(Offset = "0xAFED6C")]
    public FloorType PrepareNextLevelSync(FloorSettings settings) => default;

    [Token(Token = "0x60004ED")]
    [Address(Offset = "0xAFEEBC")]
    public FloorType PrepareNextLevelSyncNotFast(FloorType t, FloorSettings settings) => default;

    [Token(Token = "0x60004EE")]
    [Address(Offset = "0xB0161C")]
    public FloorType PrepareNextLevelSyncFast(FloorSettings settings) => default;

    [Token(Token = "0x60004EF")]
    [Address(Offset = "0xB02FA4")]
    public FloorType PrepareNextLevel(FloorSettings settings) => default;

    [Token(Token = "0x60004F0")]
    [Address(Offset = "0xAFDED4")]
    public static List<BlockInfo> RegenerateSequence(FloorType cur, FloorType prev)
    {
        return default;
    }

    [Token(Token = "0x60004F1")]
    [Address(Offset = "0xB03080")]
    private static void spiralPrint(List<int> list, Vector3Int start, Vector3Int size)
    {
    }

    [Token(Token = "0x60004F2")]
    [Address(Offset = "0xB032A4")]
    internal void SetBlocks(Dictionary<string, MeshBlock> blocks)
    {
    }

    [Token(Token = "0x60004F3")]
    [Address(Offset = "0xAFEDFC")]
    private FloorType Create(Floor types, FloorSettings floorSettings) => default;

    [Token(Token = "0x60004F4")]
    [Address(Offset = "0xAFEFA8")]
    private FloorType Create(FloorType forNext, Floor types, FloorSettings floorSettings) => default;

    /// <summary>
    /// Takes its own last set and sequence list as arguments rather than using the fields of the
    /// same names, so the caller decides which collections it reads.
    /// </summary>
    [Token(Token = "0x60004F5")]
    [Address(Offset = "0xB03A54")]
    private bool CheckNext(int[,] outerWalls, int x, int z, HashSet<int> last, List<int> sequence) => default;

    [Token(Token = "0x60004F6")]
    [Address(Offset = "0xB0352C")]
    private void ApplyTransform(ref BlockType param, Vector3Int delta)
    {
    }

    [Token(Token = "0x60004F7")]
    [Address(Offset = "0xB03328")]
    private void ApplyTransform(ref BlockType param, int grad, int sin, int cos)
    {
    }

    [Token(Token = "0x60004F8")]
    [Address(Offset = "0xB033FC")]
    private void ApplyFlip(ref BlockType param, bool flipX, bool flipZ)
    {
    }

    [Token(Token = "0x60004F9")]
    [Address(Offset = "0xB03590")]
    private MeshBlock GetBlock(Palette palette, int id) => default;

    [Token(Token = "0x60004FA")]
    [Address(Offset = "0xB03BE0")]
    private int[] Diagonal(Vector3Int start, Vector3Int size) => default;

    [Token(Token = "0x60004FB")]
    [Address(Offset = "0xB03654")]
    private void Snake(List<int> list, Vector3Int start, Vector3Int size)
    {
    }

    [Token(Token = "0x60004FC")]
    [Address(Offset = "0xB036E0")]
    private void Snake(List<int> list, Vector3Int start, Vector3Int size, int type, bool followByX)
    {
    }

    [Token(Token = "0x60004FD")]
    [Address(Offset = "0xB03EE4")]
    public static void ConvertToBytes(string name)
    {
    }

    [Token(Token = "0x60004FE")]
    [Address(Offset = "0xB044B8")]
    public static Floor ConvertFromBytes(string name) => default;

    [Token(Token = "0x60004FF")]
    [Address(Offset = "0xB0421C")]
    private static void ConvertBlockTypes(BinaryWriter writer, BlockType[] array)
    {
    }

    [Token(Token = "0x6000500")]
    [Address(Offset = "0xB047F0")]
    private static BlockType[] LoadBlockTypes(BinaryReader reader) => default;

    [Token(Token = "0x6000501")]
    [Address(Offset = "0xB04AE0")]
    public void Reset()
    {
    }

    [Token(Token = "0x6000502")]
    [Address(Offset = "0xB0169C")]
    private FloorType CreateFast(int[,] inner, FloorSettings settings) => default;

    [Token(Token = "0x6000503")]
    [Address(Offset = "0xB04AEC")]
    static MapGenerator()
    {
    }
}
