/*
 * Builds a tower of floors in a 16-by-50-by-16 block grid. DrawFloor asks the map generator for
 * the next floor's block list, and GetNext and AddToReady place those blocks one at a time; when
 * the block flagged last of the floor arrives, they build the floor's mesh and record its
 * settings. The grid's vertical axis wraps through Ring, so rows are reused as old floors are
 * removed from the bottom by MinusOneChild, Trim or TrimFloors. levelsHeights and objects hold one
 * base height and one GameObject per drawn floor in the same bottom-to-top order, and every
 * insertion or removal changes both together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Assets.App.Scripts.Model;
using UnityEngine;
using Random = UnityEngine.Random;
using TMPro;

/// <summary>
/// Plans, draws, trims and scrolls the stacked floors of blocks, keeps the floor history and moves
/// the camera between top and centre.
/// </summary>
public class Sequence
{
    /// <summary>
    /// Position in sequence of the next block GetNext hands out; reset to 0 whenever a new floor's
    /// list is loaded.
    /// </summary>
    private int index;
    private List<BlockInfo> sequence;
    /// <summary>
    /// Block grid indexed in three dimensions; cubesHeight bounds the vertical extent.
    /// </summary>
    public BlockInfo[,,] cubes;
    /// <summary>
    /// Per-column codes for the current floor, copied from its floor map, with stair cells
    /// overwritten by 3.
    /// </summary>
    public int[,] inner;
    /// <summary>
    /// Vertical capacity of the block grid.
    /// </summary>
    public const int cubesHeight = 50;
    /// <summary>
    /// Base height of the floor being drawn; GetNext stamps it on each block so DrawInfo places it
    /// at offset plus the block's own y.
    /// </summary>
    public int offset;
    private readonly MapGenerator map;
    public readonly int visibilityCount;
    private bool isPreparing;
    private List<FloorSettings> floorsHistory;
    private FloorType last;
    private int startOuterWalls;
    private FloorType prepared;
    private FloorSettings preparedSettings;
    private List<BlockInfo> preparedSequence;
    private int preparedSequenceIndex;
    /// <summary>
    /// Set while the floor view is scrolling.
    /// </summary>
    public bool isInScroll;
    private HistoryLevels levels;
    /// <summary>
    /// Height just above the top drawn floor; each DrawFloor adds the new floor's height to it.
    /// </summary>
    private int maxDrawnFloorHeight;
    private HistoryLevels historyLevels;
    /// <summary>
    /// Floor number of the lowest floor still drawn, raised by MinusOneChild and lowered by
    /// DrawHistorical.
    /// </summary>
    private int lowestLevel;
    /// <summary>
    /// Heights of drawn levels in first-in, first-out order.
    /// </summary>
    public Queue<int> levelsHeights;
    /// <summary>
    /// One GameObject per drawn floor, oldest first; index 0 matches levelsHeights.Peek() and the
    /// last entry is the floor being drawn.
    /// </summary>
    private List<GameObject> objects;

    /// <summary>
    /// Clear dereferences map, so map must be assigned before it runs.
    /// </summary>
    public Sequence(MapGenerator map, int visibilityCount)
    {
        this.map = map;
        this.visibilityCount = visibilityCount;
        Clear();
    }
    /// <summary>
    /// The previous and current floor types, kept together so the two can be swapped as a pair.
    /// </summary>
    private struct HistoryLevels
    {
        public FloorType previous;
        public FloorType current;
    }
    public void Update(List<BlockInfo> sequence)
    {
        this.sequence = sequence;
        index = 0;
    }
    public bool HasNext()
    {
        return index < sequence.Count;
    }
    public int GetIndex()
    {
        return index;
    }
    public void DrawHistory(List<FloorSettings> floorQueue, int lastFloorCount)
    {
        // Only the top visibilityCount floors are drawn; the rest go straight to history. With 10
        // floors and a visibilityCount of 4, first is 6: floors 0 to 5 are recorded, and floors 6
        // to 9 are drawn.
        int first = Math.Max(0, floorQueue.Count - visibilityCount);
        floorsHistory.AddRange(floorQueue.GetRange(0, first));
        map.height = lowestLevel = first;
        for (int i = first; i < floorQueue.Count; i++)
        {
            map.PrepareNextLevelSync(floorQueue[i]);
            DrawFloor();
            // Every drawn floor but the top one is completed, which builds its mesh and adds it to
            // history, with trimming turned off.
            if (i < floorQueue.Count - 1)
                DrawCurrentFloorToEnd();
        }
        // The top floor receives only lastFloorCount blocks, placed silently, so it gets no mesh
        // and no history entry.
        for (int i = 0; i < lastFloorCount && HasNext(); i++)
            AddToReadySilent(GetNext());
    }
    public BlockInfo GetNextWith()
    {
        return default;
    }
    public BlockInfo GetNext()
    {
        // Callers check HasNext first; reading past the list's end throws.
        BlockInfo info = sequence[index++];
        info.offset = offset;
        return info;
    }
    public void AddToHistory()
    {
        AddToHistory(map.cur.settings);
    }
    public void AddToHistory(FloorSettings settings)
    {
        floorsHistory.Add(settings);
    }
    public List<FloorSettings> GetFloorsHistory()
    {
        return floorsHistory;
    }
    public void Prepare()
    {
    }
    public void CheckForNextPreparation()
    {
    }
    public void StartFirstFloor()
    {
    }
    public void PrepareFirstLevel()
    {
    }
    /// <summary>
    /// Order matters: offset must take the old maxDrawnFloorHeight before it is raised, so the new
    /// floor starts where the last one ended.
    /// </summary>
    public void DrawFloor()
    {
        Update(map.GenerateNextLevel());
        SwapLevels();
        offset = maxDrawnFloorHeight;
        levelsHeights.Enqueue(offset);
        maxDrawnFloorHeight += map.cur.size.y;
        GameObject floor = new GameObject("Floor " + map.height);
        floor.AddComponent<TextMeshProUGUI>();
        objects.Add(floor);
        FillInnerCurrent();
        FillInnerStairs();
    }
    /// <summary>
    /// The isTrim flag defaults to false, so callers that omit it get the untrimmed length.
    /// </summary>
    public int GetSequenceLength(bool isTrim = false)
    {
        return isTrim ? sequence.Count - index : sequence.Count;
    }
    public void CheckForNext()
    {
    }
    public void Trim(bool withStairs, bool createMesh, int level)
    {
        // Stops below visibilityCount, not at it, which leaves room for the floor about to be
        // drawn.
        while (levelsHeights.Count >= visibilityCount)
            MinusOneChild();
    }
    public void Draw(FloorSettings settings, bool isLast, bool nextIsLast, int count, bool isFirst)
    {
    }
    /// <summary>
    /// The count default of 99999 acts as no practical limit on the number of blocks drawn.
    /// </summary>
    public void Draw(FloorSettings previous, FloorSettings current, bool toUp, int count = 99999, bool withTrim = false, bool addCurrentToHistory = false, bool withPrev = false, bool withGlobalTranslation = false)
    {
    }
    public void SetScrolling(bool enabled)
    {
        isInScroll = enabled;
        if (enabled)
        {
            SetCameraToCenter();
            return;
        }
        // Leaving scroll mode trims back to visibilityCount floors before the camera returns to
        // the top.
        while (levelsHeights.Count > visibilityCount)
            MinusOneChild();
        SetCameraToUp();
    }
    private List<BlockInfo> FindCubesNotNull(int start, int end)
    {
        return default;
    }
    public void ResetScrolling()
    {
        SetScrolling(false);
    }
    public int CurrentLevelHeight()
    {
        return offset;
    }
    public void DrawHistorical(FloorSettings previous, FloorSettings current, int level)
    {
        FloorType floor = map.PrepareNextLevelSyncNotFast(new FloorType(), current);
        FloorType below = previous == null ? null : map.PrepareNextLevelSyncNotFast(new FloorType(), previous);
        // The historical floor sits directly under the lowest drawn one; with a lowest base of 10
        // and a floor height of 4, it fills rows 6 to 9.
        int bottom = levelsHeights.Peek() - floor.size.y;
        List<BlockInfo> blocks = MapGenerator.RegenerateSequence(floor, below);
        foreach (BlockInfo info in blocks)
            cubes[info.parameters.x, Ring(bottom + info.parameters.y), info.parameters.z] = info;
        GameObject floorObject = new GameObject("Floor " + (level + 1));
        floorObject.AddComponent<TextMeshProUGUI>().text = Label(current, level + 1, blocks.Count, blocks.Count);
        floorObject.AddComponent<MeshFilter>().mesh = new MeshCreator(cubes).GetMesh(new Vector3Int { y = bottom }, new Vector3Int { x = cubes.GetLength(0), y = bottom + floor.size.y, z = cubes.GetLength(2) });
        objects.Insert(0, floorObject);
        // Queue has no insert at the front, so it is rebuilt with the new bottom height first,
        // keeping it in step with objects.Insert(0, ...).
        levelsHeights = new Queue<int>(levelsHeights.Prepend(bottom));
        lowestLevel = level;
        SetCameraToCenter();
    }
    public void MinusOneChild()
    {
        // Throws on an empty queue. The removed floor's rows run up to the next floor's base, or
        // to the top of the stack if it was the only one.
        int from = levelsHeights.Dequeue();
        ClearCubesAndInner(from, levelsHeights.Count > 0 ? levelsHeights.Peek() : maxDrawnFloorHeight);
        UnityEngine.Object.Destroy(objects[0]);
        objects.RemoveAt(0);
        lowestLevel++;
    }
    private void ClearCubesAndInner(int from, int to)
    {
        for (int y = from; y < to; y++)
            for (int x = 0; x < cubes.GetLength(0); x++)
                for (int z = 0; z < cubes.GetLength(2); z++)
                    cubes[x, Ring(y), z] = default;
    }
    private void DrawInfo(BlockInfo info, bool isLast, bool allowTrim = true)
    {
        cubes[info.parameters.x, Ring(info.offset + info.parameters.y), info.parameters.z] = info;
        // The label shows how many of the floor's blocks are placed so far, since index has
        // already moved past this block.
        objects[objects.Count - 1].GetComponent<TextMeshProUGUI>().text = Label(map.cur.settings, map.height, index, sequence.Count);
        if (!isLast)
            return;
        // The mesh covers the whole 16-by-16 footprint for this floor's height, rebuilt from the
        // grid once the last block is in.
        objects[objects.Count - 1].AddComponent<MeshFilter>().mesh = new MeshCreator(cubes).GetMesh(new Vector3Int { y = offset }, new Vector3Int { x = cubes.GetLength(0), y = offset + map.cur.size.y, z = cubes.GetLength(2) });
        AddToHistory();
        if (allowTrim)
            Trim(false, false, lowestLevel);
    }
    private string Label(FloorSettings settings, int floor, int count, int length)
    {
        Localization lang = Localization.instance;
        string tier = Controller.resources.GetTierNameByPalette(settings.paletteName);
        // The plural form follows the floor's total length, not the placed count.
        return lang.FLOOR + " " + floor + ": " + lang.GetLayout(settings.layoutName) + ", " + lang.GetTier(tier) + " " + count + "/" + length + " " + lang.GetPlural("block", length);
    }

    private int Ring(int y)
    {
        // Wraps any height into 0 to 49, including negatives: -3 becomes 47 and 53 becomes 3.
        return (y % cubesHeight + cubesHeight) % cubesHeight;
    }

    private void SwapLevels()
    {
        levels.previous = levels.current;
        levels.current = map.cur;
        last = levels.previous;
    }
    private void FillInnerStairs()
    {
        // Runs after FillInnerCurrent so stair cells overwrite the floor-map value.
        foreach (BlockInfo info in map.cur.stairs.Values)
            inner[info.parameters.x, info.parameters.z] = 3;
    }
    private void FillInnerCurrent()
    {
        // Sized to the grid's footprint, so a floor map wider than 16 in either axis would index
        // out of range.
        inner = new int[cubes.GetLength(0), cubes.GetLength(2)];
        for (int x = 0; x < map.cur.floorMap.GetLength(0); x++)
            for (int z = 0; z < map.cur.floorMap.GetLength(1); z++)
                inner[x, z] = map.cur.floorMap[x, z];
    }
    /// <summary>
    /// The GameObject parameter is optional and may be left out by callers.
    /// </summary>
    public bool AddToReady(BlockInfo info, [Optional] GameObject o, bool allowTrim = true)
    {
        bool isLast = (info.mask & BlockOrderMask.LAST_OF_THE_FLOOR) != 0;
        DrawInfo(info, isLast, allowTrim);
        return isLast;
    }
    public void AddToReadySilent(BlockInfo info)
    {
        DrawInfo(info, false, false);
    }
    public int GetCountToEnd()
    {
        return sequence.Count - index;
    }
    public void DrawCount(int count, int nextLevelsCount, Func<FloorSettings> getNext, Action<int> blocksCount, Action npc)
    {
        int drawn = 0;
        for (; drawn < count; drawn++)
        {
            if (!HasNext())
            {
                // Post-decrement: with nextLevelsCount at 1 one new floor is allowed. For example,
                // with 2 blocks left, a count of 5 and an allowance of 1, the call draws 2, loads
                // a floor and draws 3 more; with an allowance of 0 it stops at 2.
                if (nextLevelsCount-- <= 0)
                    break;
                map.PrepareNextLevelSync(getNext());
                DrawFloor();
                npc?.Invoke();
            }
            AddToReady(GetNext());
        }
        // Reports how many blocks were actually placed, which can be fewer than count.
        blocksCount?.Invoke(drawn);
    }
    public void DrawCurrentFloorToEnd()
    {
        while (HasNext())
            AddToReady(GetNext(), null, false);
    }
    public void TrimFloors(int startLevel)
    {
        // Always keeps at least one floor, even if startLevel is never reached.
        while (lowestLevel < startLevel && levelsHeights.Count > 1)
            MinusOneChild();
    }
    private FloorType GetFloorBySettings(FloorSettings floorSettings)
    {
        return default;
    }
    public void SetCameraToUp()
    {
        // The camera sits 4 units above the top of the stack and 12 units back along z from the
        // current floor's centre.
        Camera.main.transform.position = new Vector3(map.cur.center.x, maxDrawnFloorHeight + 4, map.cur.center.z - 12);
    }
    public void SetCameraToCenter()
    {
        // Midway between the lowest base and the top: a base of 10 and a top of 30 give a height
        // of 20. This throws if no floor is drawn.
        Camera.main.transform.position = new Vector3(map.cur.center.x, (levelsHeights.Peek() + maxDrawnFloorHeight) / 2f, map.cur.center.z - 12);
    }
    public FloorSettings GetHistoryLevel(int level)
    {
        return floorsHistory[level];
    }
    public FloorSettings GetLastHistoryLevel()
    {
        return floorsHistory[floorsHistory.Count - 1];
    }
    internal void Clear()
    {
        // objects is null on the first call from the constructor; later calls destroy the existing
        // floor objects.
        objects?.ForEach(UnityEngine.Object.Destroy);
        objects = new List<GameObject>();
        sequence = new List<BlockInfo>();
        floorsHistory = new List<FloorSettings>();
        levelsHeights = new Queue<int>();
        cubes = new BlockInfo[16, cubesHeight, 16];
        inner = new int[16, 16];
        index = offset = maxDrawnFloorHeight = lowestLevel = 0;
        levels = default;
        map.Reset();
    }
    private int Rand(int min, int max)
    {
        // Unity's integer Range excludes max, so this returns min to max minus 1.
        return Random.Range(min, max);
    }
    private bool Rand()
    {
        // Returns true or false with equal chance.
        return Random.Range(0, 2) == 0;
    }
    public FloorSettings GetLastFloorSettings()
    {
        return map.cur?.settings;
    }
    public bool InnerContains(BlockType param)
    {
        // Any nonzero code, floor-map cell or stair, counts as occupied.
        return inner[param.x, param.z] != 0;
    }
}
