/*
 * Builds each floor of a stacked level from a layout grid plus per-floor settings, then turns that
 * floor into an ordered list of blocks for placement. PrepareNextLevelSync loads a layout through
 * Controller.resources. Create then flips, rotates and offsets every block and fills the
 * dictionaries of a FloorType, which is parked in forNext. GenerateNextLevel moves forNext into
 * cur, raises height and builds the static sequence from cur, leaving out floor cells that sit
 * under the stairs top of the floor below. SetBlocks must run before Create, because GetBlock
 * reads the blocks dictionary. ConvertToBytes and ConvertFromBytes write and read a compact binary
 * form of the same layout, packing flags with the static masks set in the static constructor.
 */
using System.Collections.Generic;
using System.IO;
using Assets.App.Scripts.Model;
using Il2CppDummyDll;
using Newtonsoft.Json;
using UnityEngine;

[Token(Token = "0x20000A6")]
public class MapGenerator
{
    /// <summary>
    /// Floor currently in play; SwapFloors overwrites it with forNext, and NullifyLastFloor and
    /// Reset set it to null.
    /// </summary>
    [Token(Token = "0x40004D0")]
    [FieldOffset(Offset = "0x10")]
    public FloorType cur;
    /// <summary>
    /// Number of floors generated since Reset. Create stamps a new floor with height + 1, which is
    /// the value height reaches once GenerateNextLevel increments it.
    /// </summary>
    [Token(Token = "0x40004D1")]
    [FieldOffset(Offset = "0x18")]
    public int height;
    /// <summary>
    /// Mesh blocks keyed by palette name. When a name is absent, GetBlock returns the error block
    /// instead.
    /// </summary>
    [Token(Token = "0x40004D2")]
    [FieldOffset(Offset = "0x20")]
    private Dictionary<string, MeshBlock> blocks;
    [Token(Token = "0x40004D3")]
    [FieldOffset(Offset = "0x28")]
    private MeshBlock error;
    /// <summary>
    /// Floor prepared ahead of time; set by PrepareNextLevelSync and cleared by SwapFloors.
    /// </summary>
    [Token(Token = "0x40004D4")]
    [FieldOffset(Offset = "0x30")]
    public FloorType forNext;
    /// <summary>
    /// Static, so every instance shares it; Reset clears it.
    /// </summary>
    [Token(Token = "0x40004D5")]
    [FieldOffset(Offset = "0x0")]
    private static List<BlockInfo> sequence;
    [Token(Token = "0x40004D6")]
    [FieldOffset(Offset = "0x38")]
    private HashSet<int> tempLast;
    [Token(Token = "0x40004D7")]
    [FieldOffset(Offset = "0x40")]
    private readonly Vector3Int center;
    /// <summary>
    /// Largest x and z index of the unrotated layout, set at the start of each Create. ApplyFlip
    /// and ApplyTransform use it to mirror and rotate coordinates inside the grid.
    /// </summary>
    [Token(Token = "0x40004D8")]
    [FieldOffset(Offset = "0x4C")]
    private Vector3Int around;
    /// <summary>
    /// Flag byte layout: bits 0 to 2 hold xs, ys and zs; bits 3 and 4 hold the direction (24 covers
    /// both); bit 5 marks an item string.
    /// </summary>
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
    /// <summary>
    /// Null while no floor is prepared.
    /// </summary>
    [Token(Token = "0x1700005B")]
    public FloorSettings forNextSettings
    {
        [Token(Token = "0x60004E5")]
        [Address(Offset = "0xAFDD6C")]
        get => forNext?.settings;
    }

    /// <summary>
    /// Random.Range with ints includes min and excludes max.
    /// </summary>
    [Token(Token = "0x60004E7")]
    [Address(Offset = "0xAFDE14")]
    private int Rand(int min, int max) => Random.Range(min, max);

    /// <summary>
    /// Range(0, 2) yields 0 or 1, so this is true about half the time.
    /// </summary>
    [Token(Token = "0x60004E8")]
    [Address(Offset = "0xAFDE24")]
    private bool Rand() => Random.Range(0, 2) == 0;

    [Token(Token = "0x60004E9")]
    [Address(Offset = "0xAFDE4C")]
    public List<BlockInfo> GenerateNextLevel()
    {
        // prev is kept before the swap so the sequence can skip the cells under the previous
        // floor's stairs.
        FloorType prev = cur;
        // A floor must be prepared first, because SwapFloors copies forNext into cur and
        // RegenerateSequence reads cur's members.
        SwapFloors();
        height++;
        sequence = RegenerateSequence(cur, prev);
        return sequence;
    }

    [Token(Token = "0x60004EA")]
    [Address(Offset = "0xAFED50")]
    private void SwapFloors()
    {
        cur = forNext;
        forNext = null;
    }

    [Token(Token = "0x60004EB")]
    [Address(Offset = "0xAFED64")]
    public void NullifyLastFloor()
    {
        cur = null;
    }

    [Token(Token = "0x60004EC")]
    [Address(Offset = "0xAFED6C")]
    public FloorType PrepareNextLevelSync(FloorSettings settings) => forNext = PrepareNextLevelSyncNotFast(new FloorType(), settings);

    [Token(Token = "0x60004ED")]
    [Address(Offset = "0xAFEEBC")]
    public FloorType PrepareNextLevelSyncNotFast(FloorType t, FloorSettings settings) => Create(t, Controller.resources.LoadFloor(settings.layoutName), settings);

    [Token(Token = "0x60004EE")]
    [Address(Offset = "0xB0161C")]
    public FloorType PrepareNextLevelSyncFast(FloorSettings settings) => default;

    [Token(Token = "0x60004EF")]
    [Address(Offset = "0xB02FA4")]
    public FloorType PrepareNextLevel(FloorSettings settings) => PrepareNextLevelSync(settings);

    [Token(Token = "0x60004F0")]
    [Address(Offset = "0xAFDED4")]
    public static List<BlockInfo> RegenerateSequence(FloorType cur, FloorType prev)
    {
        // Order: floor tiles in fill order, outer walls layer by layer, inner walls, doors,
        // stairs, furniture, then ceiling tiles in fill order.
        List<BlockInfo> list = new List<BlockInfo>();
        void Add(BlockInfo info, int mask)
        {
            info.mask |= mask;
            list.Add(info);
        }
        // When prev is null (the first floor), every floor cell is kept. Otherwise a cell is
        // skipped if its y-0 key is among the previous floor's stairsBlocks.
        foreach (int key in cur.spiral)
            if (cur.floor.ContainsKey(key) && (prev == null || !prev.stairsBlocks.Contains(key)))
                Add(cur.floor[key], BlockOrderMask.FLOOR_OR_CEILING);
        // walls is the index where outer walls start. Only the first wall sees list.Count equal to
        // it, so only that wall gets FIRST_OF_THE_OUTER_WALLS. For example, with 40 floor tiles
        // the wall at index 40 is flagged.
        int walls = list.Count;
        // Layers run from 1 to size.y - 2, skipping the floor and ceiling layers. With size.y of
        // 5, the layers are 1, 2 and 3.
        for (int y = 1; y < cur.size.y - 1; y++)
            foreach (int key in cur.outerWallsSpiral)
                Add(cur.outerWalls[key + Dict.Key(0, y, 0)], list.Count == walls ? BlockOrderMask.FIRST_OF_THE_OUTER_WALLS : 0);
        foreach (BlockInfo info in cur.innerWalls.Values)
            Add(info, 0);
        foreach (BlockInfo info in cur.doors.Values)
            Add(info, 0);
        foreach (BlockInfo info in cur.stairs.Values)
            Add(info, BlockOrderMask.STAIRS);
        foreach (BlockInfo info in cur.furniture.Values)
            Add(info, info.block.chest ? BlockOrderMask.BONUS_CHEST : 0);
        foreach (int key in cur.spiral)
            if (cur.ceiling.ContainsKey(key))
                Add(cur.ceiling[key], BlockOrderMask.FLOOR_OR_CEILING);
        // On an empty list, list[0] throws. The first and last entries get their marks, and each
        // is stored back into the list after its mask is set.
        BlockInfo first = list[0], last = list[list.Count - 1];
        first.mask |= BlockOrderMask.FIRST_OF_THE_FLOOR;
        list[0] = first;
        last.mask |= BlockOrderMask.LAST_OF_THE_FLOOR;
        list[list.Count - 1] = last;
        return list;
    }

    [Token(Token = "0x60004F1")]
    [Address(Offset = "0xB03080")]
    private static void spiralPrint(List<int> list, Vector3Int start, Vector3Int size)
    {
        // Walks the rectangle ring by ring, from outside in: along z at x0, along x at z1, back
        // along z at x1, then back along x at z0. The x0 < x1 and z0 < z1 guards stop a single row
        // or column from being walked twice. For 3x3 at the origin:
        // (0,0),(0,1),(0,2),(1,2),(2,2),(2,1),(2,0),(1,0),(1,1).
        int x0 = start.x, z0 = start.z, x1 = start.x + size.x - 1, z1 = start.z + size.z - 1;
        for (; x0 <= x1 && z0 <= z1; x0++, z0++, x1--, z1--)
        {
            for (int z = z0; z <= z1; z++)
                list.Add(Dict.Key(x0, 0, z));
            for (int x = x0 + 1; x <= x1; x++)
                list.Add(Dict.Key(x, 0, z1));
            for (int z = z1 - 1; x0 < x1 && z >= z0; z--)
                list.Add(Dict.Key(x1, 0, z));
            for (int x = x1 - 1; z0 < z1 && x > x0; x--)
                list.Add(Dict.Key(x, 0, z0));
        }
    }

    [Token(Token = "0x60004F2")]
    [Address(Offset = "0xB032A4")]
    internal void SetBlocks(Dictionary<string, MeshBlock> blocks)
    {
        this.blocks = blocks;
        // A fresh MeshBlock serves as the fallback for palette names missing from blocks.
        error = new MeshBlock();
    }

    [Token(Token = "0x60004F3")]
    [Address(Offset = "0xAFEDFC")]
    private FloorType Create(Floor types, FloorSettings floorSettings) => Create(new FloorType(), types, floorSettings);

    [Token(Token = "0x60004F4")]
    [Address(Offset = "0xAFEFA8")]
    private FloorType Create(FloorType forNext, Floor types, FloorSettings floorSettings)
    {
        Palette palette = Controller.resources.GetPalette(floorSettings.paletteName);
        // Normalises the angle into 0 to 359, so negative angles work: -90 gives 270. Only quarter
        // turns give a nonzero sin or cos.
        int deg = (floorSettings.deg % 360 + 360) % 360;
        int sin = deg == 90 ? 1 : deg == 270 ? -1 : 0;
        int cos = deg == 0 ? 1 : deg == 180 ? -1 : 0;
        Vector3Int delta = new Vector3Int { x = floorSettings.deltaX, z = floorSettings.deltaZ };
        FloorType t = forNext;
        t.settings = floorSettings;
        t.index = height + 1;
        // A 90 or 270 degree turn swaps the x and z extents.
        t.size = sin == 0 ? types.size : new Vector3Int { x = types.size.z, y = types.size.y, z = types.size.x };
        t.center = new Vector3Int { x = delta.x + t.size.x / 2, z = delta.z + t.size.z / 2 };
        // The map is sized to include the delta offset, so shifted coordinates index it directly.
        t.floorMap = new int[delta.x + t.size.x, delta.z + t.size.z];
        t.walls = new HashSet<int>();
        t.stairsBlocks = new HashSet<int>();
        t.spiral = new List<int>();
        t.bonus = new List<BlockInfo>();
        t.floor = new Dict();
        t.ceiling = new Dict();
        t.outerWalls = new Dict();
        t.innerWalls = new Dict();
        t.doors = new Dict();
        t.stairs = new Dict();
        t.furniture = new Dict();
        // Built from the unrotated size, because flip and rotation act on layout coordinates
        // before delta is added.
        around = new Vector3Int { x = types.size.x - 1, z = types.size.z - 1 };
        // Each block is flipped, then rotated, then shifted, in that order. flat stores floor and
        // ceiling tiles under y 0, so each column has one key.
        BlockInfo Place(Dict dict, BlockType param, bool flat = false)
        {
            ApplyFlip(ref param, floorSettings.flipX, floorSettings.flipZ);
            ApplyTransform(ref param, deg, sin, cos);
            ApplyTransform(ref param, delta);
            BlockInfo info = new BlockInfo { block = GetBlock(palette, param.id), parameters = param, name = palette.palette[param.id], level = t.index };
            dict[param.x, flat ? 0 : param.y, param.z] = info;
            return info;
        }
        for (int i = 0; i < types.walls.Length; i++)
        {
            // Flat index i = x * size.z + z. For example, with size.z of 4, i = 9 gives x 2 and z
            // 1.
            int x = i / types.size.z, z = i % types.size.z;
            // Cells of 0 are empty. Any other value gets a floor and ceiling tile. Value 2 also
            // marks a wall column, with an outer wall on every inner layer; on layer 2, palette
            // entry 6 replaces 1 where x + z is odd.
            if (types.walls[i] == 0)
                continue;
            BlockInfo cell = Place(t.floor, new BlockType { id = 0, x = x, z = z }, true);
            Place(t.ceiling, new BlockType { id = 2, x = x, y = types.size.y - 1, z = z }, true);
            t.floorMap[cell.parameters.x, cell.parameters.z] = types.walls[i];
            if (types.walls[i] != 2)
                continue;
            t.walls.Add(Dict.Key(cell.parameters.x, 0, cell.parameters.z));
            for (int y = 1; y < types.size.y - 1; y++)
                Place(t.outerWalls, new BlockType { id = y == 2 && (x + z) % 2 == 1 ? 6 : 1, x = x, y = y, z = z });
        }
        // Tracks the highest stairs block. A default BlockInfo with a null block means none has
        // been seen yet.
        BlockInfo top = default;
        foreach (BlockType param in types.layout.stairs)
        {
            BlockInfo info = Place(t.stairs, param);
            if (top.block == null || info.parameters.y > top.parameters.y)
                top = info;
        }
        // The ceiling above the top stair is removed to open the way up. Its column goes into
        // stairsBlocks, so the next floor's sequence skips the floor tile there.
        if (top.block != null)
        {
            t.ceiling.Remove(top.parameters.x, top.parameters.z);
            t.stairsBlocks.Add(Dict.Key(top.parameters.x, 0, top.parameters.z));
            t.stairsOrigin = new Vector2Int { x = top.parameters.x, y = top.parameters.z };
        }
        foreach (BlockType param in types.layout.furniture)
            Place(t.furniture, param);
        foreach (BlockType param in types.layout.innerWalls)
            Place(t.innerWalls, param);
        foreach (BlockType param in types.layout.doors)
            Place(t.doors, param);
        // Picks one of three fill orders with equal odds: spiral, snake with a random start row
        // and axis, or diagonal.
        switch (Rand(0, 3))
        {
            case 0:
                spiralPrint(t.spiral, delta, t.size);
                break;
            case 1:
                Snake(t.spiral, delta, t.size, Rand(0, 2), Rand());
                break;
            default:
                t.spiral.AddRange(Diagonal(delta, t.size));
                break;
        }
        // The full rectangle spiral, filtered to wall columns, so outer walls always build in ring
        // order whatever order the floor uses.
        List<int> ring = new List<int>();
        spiralPrint(ring, delta, t.size);
        t.outerWallsSpiral = ring.FindAll(t.walls.Contains);
        t.wallsCount = t.walls.Count;
        t.ceilCount = t.ceiling.Count;
        // Integer division gives one per ten floor tiles: 57 tiles give 5.
        t.npcCount = t.floor.Count / 10;
        return t;
    }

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
        param.x += delta.x;
        param.y += delta.y;
        param.z += delta.z;
    }

    [Token(Token = "0x60004F7")]
    [Address(Offset = "0xB03328")]
    private void ApplyTransform(ref BlockType param, int grad, int sin, int cos)
    {
        // Rotates by the quarter turn, then adds around to move back into the non-negative range.
        // At 90 degrees, x' = around.z - z and z' = x. At 180 degrees, both axes are mirrored. The
        // direction advances one step per quarter turn modulo 4, so d 3 at 180 becomes 1.
        int x = param.x, z = param.z;
        param.x = cos * x - sin * z + (sin > 0 ? around.z : 0) + (cos < 0 ? around.x : 0);
        param.z = sin * x + cos * z + (sin < 0 ? around.x : 0) + (cos < 0 ? around.z : 0);
        param.d = (param.d + grad / 90) % 4;
    }

    [Token(Token = "0x60004F8")]
    [Address(Offset = "0xB033FC")]
    private void ApplyFlip(ref BlockType param, bool flipX, bool flipZ)
    {
        // Mirroring x reflects the direction with (4 - d) % 4, swapping 1 and 3. Mirroring z uses
        // (6 - d) % 4, swapping 0 and 2. Each flip toggles its own side flag.
        if (flipX)
        {
            param.x = around.x - param.x;
            param.d = (4 - param.d) % 4;
            param.xs ^= 1;
        }
        if (flipZ)
        {
            param.z = around.z - param.z;
            param.d = (6 - param.d) % 4;
            param.zs ^= 1;
        }
    }

    [Token(Token = "0x60004F9")]
    [Address(Offset = "0xB03590")]
    private MeshBlock GetBlock(Palette palette, int id) => blocks.TryGetValue(palette.palette[id], out MeshBlock block) ? block : error;

    [Token(Token = "0x60004FA")]
    [Address(Offset = "0xB03BE0")]
    private int[] Diagonal(Vector3Int start, Vector3Int size)
    {
        List<int> list = new List<int>();
        // Walks anti-diagonals where x + z equals s, each by increasing x. For 2x3: (0,0);
        // (0,1),(1,0); (0,2),(1,1); (1,2).
        for (int s = 0; s <= size.x + size.z - 2; s++)
            for (int x = 0; x < size.x; x++)
                if (s - x >= 0 && s - x < size.z)
                    list.Add(Dict.Key(start.x + x, 0, start.z + s - x));
        return list.ToArray();
    }

    [Token(Token = "0x60004FB")]
    [Address(Offset = "0xB03654")]
    private void Snake(List<int> list, Vector3Int start, Vector3Int size)
    {
        // Uses near-row start and rows along x.
        Snake(list, start, size, 0, true);
    }

    [Token(Token = "0x60004FC")]
    [Address(Offset = "0xB036E0")]
    private void Snake(List<int> list, Vector3Int start, Vector3Int size, int type, bool followByX)
    {
        // Back-and-forth fill: every odd pass reverses its column order, and type 1 starts from
        // the far row. With followByX on 2x2 and type 0: (0,0),(1,0),(1,1),(0,1).
        int rows = followByX ? size.z : size.x, cols = followByX ? size.x : size.z;
        for (int r = 0; r < rows; r++)
        {
            int row = type == 1 ? rows - 1 - r : r;
            for (int c = 0; c < cols; c++)
            {
                int col = r % 2 == 0 ? c : cols - 1 - c;
                list.Add(followByX ? Dict.Key(start.x + col, 0, start.z + row) : Dict.Key(start.x + row, 0, start.z + col));
            }
        }
    }

    [Token(Token = "0x60004FD")]
    [Address(Offset = "0xB03EE4")]
    public static void ConvertToBytes(string name)
    {
        Floor floor = JsonConvert.DeserializeObject<Floor>(Resources.Load<TextAsset>("Layouts/" + name).text);
        // The file lands under Resources/Bytes, the path ConvertFromBytes loads with "Bytes/" +
        // name. The format is three int32 sizes, an int32 cell count, one byte per cell, then the
        // stairs, furniture, inner walls and doors lists.
        string path = Path.Combine(Application.dataPath, "Resources", "Bytes", name + ".bytes");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            writer.Write(floor.size.x);
            writer.Write(floor.size.y);
            writer.Write(floor.size.z);
            writer.Write(floor.walls.Length);
            foreach (int wall in floor.walls)
                writer.Write((byte)wall);
            ConvertBlockTypes(writer, floor.layout.stairs);
            ConvertBlockTypes(writer, floor.layout.furniture);
            ConvertBlockTypes(writer, floor.layout.innerWalls);
            ConvertBlockTypes(writer, floor.layout.doors);
        }
    }

    [Token(Token = "0x60004FE")]
    [Address(Offset = "0xB044B8")]
    public static Floor ConvertFromBytes(string name)
    {
        // Fields are read in exactly the order ConvertToBytes writes them.
        using (BinaryReader reader = new BinaryReader(new MemoryStream(Resources.Load<TextAsset>("Bytes/" + name).bytes)))
        {
            Floor floor = new Floor { size = new Vector3Int { x = reader.ReadInt32(), y = reader.ReadInt32(), z = reader.ReadInt32() }, walls = new int[reader.ReadInt32()] };
            for (int i = 0; i < floor.walls.Length; i++)
                floor.walls[i] = reader.ReadByte();
            floor.layout = new Layout { stairs = LoadBlockTypes(reader), furniture = LoadBlockTypes(reader), innerWalls = LoadBlockTypes(reader), doors = LoadBlockTypes(reader) };
            return floor;
        }
    }

    [Token(Token = "0x60004FF")]
    [Address(Offset = "0xB0421C")]
    private static void ConvertBlockTypes(BinaryWriter writer, BlockType[] array)
    {
        // Writes a count, then five bytes per block, then an optional string. Coordinates and id
        // are cast to byte, so only 0 to 255 survive. Only two direction bits are kept. For
        // example, xs 1, d 2 with an item gives 1 | 16 | 32 = 49.
        writer.Write(array.Length);
        foreach (BlockType param in array)
        {
            writer.Write((byte)param.id);
            writer.Write((byte)param.x);
            writer.Write((byte)param.y);
            writer.Write((byte)param.z);
            writer.Write((byte)((param.xs != 0 ? XS_MASK : 0) | (param.ys != 0 ? YS_MASK : 0) | (param.zs != 0 ? ZS_MASK : 0) | (param.d << 3 & D_MASK) | (param.i != null ? ITEM_MASK : 0)));
            // BinaryWriter writes the string with a length prefix, which ReadString in
            // LoadBlockTypes expects.
            if (param.i != null)
                writer.Write(param.i);
        }
    }

    [Token(Token = "0x6000500")]
    [Address(Offset = "0xB047F0")]
    private static BlockType[] LoadBlockTypes(BinaryReader reader)
    {
        BlockType[] blockTypes = new BlockType[reader.ReadInt32()];
        for (int i = 0; i < blockTypes.Length; i++)
        {
            blockTypes[i] = new BlockType { id = reader.ReadByte(), x = reader.ReadByte(), y = reader.ReadByte(), z = reader.ReadByte() };
            // Decodes flags written by ConvertBlockTypes: 49 gives xs 1, ys 0, zs 0, d 2 and an
            // item string to read.
            byte flags = reader.ReadByte();
            blockTypes[i].xs = (flags & XS_MASK) != 0 ? 1 : 0;
            blockTypes[i].ys = (flags & YS_MASK) != 0 ? 1 : 0;
            blockTypes[i].zs = (flags & ZS_MASK) != 0 ? 1 : 0;
            blockTypes[i].d = (flags & D_MASK) >> 3;
            if ((flags & ITEM_MASK) != 0)
                blockTypes[i].i = reader.ReadString();
        }
        return blockTypes;
    }

    [Token(Token = "0x6000501")]
    [Address(Offset = "0xB04AE0")]
    public void Reset()
    {
        cur = null;
        forNext = null;
        height = 0;
        // sequence is static, so this clears it for every instance.
        sequence.Clear();
    }

    [Token(Token = "0x6000502")]
    [Address(Offset = "0xB0169C")]
    private FloorType CreateFast(int[,] inner, FloorSettings settings) => default;

    [Token(Token = "0x6000503")]
    [Address(Offset = "0xB04AEC")]
    static MapGenerator()
    {
        // Sets the masks that the byte conversion methods read.
        sequence = new List<BlockInfo>();
        XS_MASK = 1;
        YS_MASK = 2;
        ZS_MASK = 4;
        D_MASK = 24;
        ITEM_MASK = 32;
    }
}
