using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Assets.App.Scripts.Controller;
using Assets.App.Scripts.Model;
using UnityEngine;
using Assets.App.Scripts.View;
using Random = UnityEngine.Random;
using Tools = Assets.App.Scripts.Controller.Tools;
using Generators.Objects;
using Generators.Objects.Tags;
using TMPro;

/// <summary>
/// Plans, draws, trims and scrolls the stacked floors of blocks, keeps the floor history and moves
/// the camera between top and centre.
/// </summary>
public class Sequence
{
    private int index;
    private List<BlockInfo> sequence;
    /// <summary>
    /// Block grid indexed in three dimensions; cubesHeight bounds the vertical extent.
    /// </summary>
    public BlockInfo[,,] cubes;
    public int[,] inner;
    /// <summary>
    /// Vertical capacity of the block grid.
    /// </summary>
    public const int cubesHeight = 50;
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
    private int maxDrawnFloorHeight;
    private HistoryLevels historyLevels;
    private int lowestLevel;
    /// <summary>
    /// Heights of drawn levels in first-in, first-out order.
    /// </summary>
    public Queue<int> levelsHeights;
    private List<GameObject> objects;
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
    }
    public bool HasNext()
    {
        return default;
    }
    public int GetIndex()
    {
        return default;
    }
    public void DrawHistory(List<FloorSettings> floorQueue, int lastFloorCount)
    {
    }
    public BlockInfo GetNextWith()
    {
        return default;
    }
    public BlockInfo GetNext()
    {
        return default;
    }
    public void AddToHistory()
    {
    }
    public void AddToHistory(FloorSettings settings)
    {
    }
    public List<FloorSettings> GetFloorsHistory()
    {
        return default;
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
    public void DrawFloor()
    {
    }
    /// <summary>
    /// The isTrim flag defaults to false, so callers that omit it get the untrimmed length.
    /// </summary>
    public int GetSequenceLength(bool isTrim = false)
    {
        return default;
    }
    public void CheckForNext()
    {
    }
    public void Trim(bool withStairs, bool createMesh, int level)
    {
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
    }
    private List<BlockInfo> FindCubesNotNull(int start, int end)
    {
        return default;
    }
    public void ResetScrolling()
    {
    }
    public int CurrentLevelHeight()
    {
        return default;
    }
    public void DrawHistorical(FloorSettings previous, FloorSettings current, int level)
    {
    }
    public void MinusOneChild()
    {
    }
    private void ClearCubesAndInner(int from, int to)
    {
    }
    private void DrawInfo(BlockInfo info, bool isLast, bool allowTrim = true)
    {
    }
    private void SwapLevels()
    {
    }
    private void FillInnerStairs()
    {
    }
    private void FillInnerCurrent()
    {
    }
    /// <summary>
    /// The GameObject parameter is optional and may be left out by callers.
    /// </summary>
    public bool AddToReady(BlockInfo info, [Optional] GameObject o, bool allowTrim = true)
    {
        return default;
    }
    public void AddToReadySilent(BlockInfo info)
    {
    }
    public int GetCountToEnd()
    {
        return default;
    }
    public void DrawCount(int count, int nextLevelsCount, Func<FloorSettings> getNext, Action<int> blocksCount, Action npc)
    {
    }
    public void DrawCurrentFloorToEnd()
    {
    }
    public void TrimFloors(int startLevel)
    {
    }
    private FloorType GetFloorBySettings(FloorSettings floorSettings)
    {
        return default;
    }
    public void SetCameraToUp()
    {
    }
    public void SetCameraToCenter()
    {
    }
    public FloorSettings GetHistoryLevel(int level)
    {
        return default;
    }
    public FloorSettings GetLastHistoryLevel()
    {
        return default;
    }
    internal void Clear()
    {
    }
    private int Rand(int min, int max)
    {
        return default;
    }
    private bool Rand()
    {
        return default;
    }
    public FloorSettings GetLastFloorSettings()
    {
        return default;
    }
    public bool InnerContains(BlockType param)
    {
        return default;
    }
}
