using System.Collections.Generic;
using Assets.App.Scripts.Model;
using UnityEngine;

/// <summary>
/// Builds the tower: plans each next floor from a layout and a palette and places its blocks at the building speed.
/// </summary>
public class LevelsController : MonoBehaviour
{
    public float blocksPerSecond = 20f;

    public int visibilityCount = 5;

    public int bonusEvery = 5;

    public readonly LevelsQueue queue = new LevelsQueue();

    public MapGenerator map;

    public Sequence sequence;

    private ResourcesController resources;

    private float blocks;

    private FloorType building;

    private void Awake()
    {
        resources = Controller.resources;
        map = new MapGenerator();
        map.SetBlocks(resources.blocks);
        sequence = new Sequence(map, visibilityCount);
    }

    private void Start()
    {
        LocationSettings location = GameController.Instance.settings.locations[GameController.Instance.settings.lastLocation];
        if (location.floorsHistory != null && location.floorsHistory.Count > 0)
            sequence.DrawHistory(location.floorsHistory, location.lastFloorCount);
        else
        {
            map.PrepareNextLevelSync(NextSettings());
            sequence.DrawFloor();
        }
        building = map.cur;
        sequence.SetCameraToUp();
    }

    private void Update()
    {
        if (sequence.isInScroll)
            return;
        blocks += blocksPerSecond * (GameRoot.Instance.doubleSpeed.isEnabled ? 2 : 1) * Time.deltaTime;
        int count = (int)blocks;
        blocks -= count;
        sequence.DrawCount(count, 1, NextSettings, null, FloorBuilt);
    }

    /// <summary>
    /// Orders a floor of the given layout type; floors with no order get a random type.
    /// </summary>
    public void BuildBy(int type)
    {
        queue.Put(type);
    }

    /// <summary>
    /// Scroll mode: the building pauses and the view moves down along the built floors, drawing the older ones from the history.
    /// </summary>
    public void Scroll(ScrollMode mode)
    {
        int lowest = map.height - sequence.levelsHeights.Count;
        if (mode == ScrollMode.ENTER)
            sequence.SetScrolling(true);
        else if (mode == ScrollMode.SCROLL_DOWN && sequence.isInScroll && lowest > 0 && sequence.levelsHeights.Count < 2 * visibilityCount)
            sequence.DrawHistorical(lowest > 1 ? sequence.GetHistoryLevel(lowest - 2) : null, sequence.GetHistoryLevel(lowest - 1), lowest - 1);
        else if (mode == ScrollMode.SCROLL_UP && sequence.levelsHeights.Count > visibilityCount)
        {
            sequence.MinusOneChild();
            sequence.SetCameraToCenter();
        }
        else if (mode == ScrollMode.UP_TO_TOP || mode == ScrollMode.EXIT)
            sequence.SetScrolling(false);
    }

    /// <summary>
    /// A floor is finished and the next begun: the tower is saved, the floor counts as built, and NPCs come to its rooms.
    /// </summary>
    private void FloorBuilt()
    {
        sequence.SetCameraToUp();
        GameController game = GameController.Instance;
        LocationSettings location = game.settings.locations[game.settings.lastLocation];
        location.floorsHistory = new List<FloorSettings>(sequence.GetFloorsHistory()) { map.cur.settings };
        location.lastFloorCount = 0;
        game.settings.floors.Add(resources.GetIndexByLayoutName(building.settings.layoutName) + 1);
        Local.SaveSettings(game);
        Analytics.EndOfTheLevel(map.height - 1, game.settings.indexLocation.ToString());
        Leaderboards.Report(map.height - 1);
        GameData.Map.list.Clear();
        foreach (Dict blocks in new[] { building.floor, building.outerWalls, building.innerWalls, building.furniture, building.doors, building.stairs })
            foreach (BlockInfo info in blocks.Values)
                GameData.Map.list.Add((new Vector3Int { x = info.parameters.x, y = info.parameters.y, z = info.parameters.z }, blocks == building.floor ? -1 : 1));
        FindObjectOfType<NpcController>().SpawnOnFloor(map.height - 1, 0, building.settings.layoutName, "human", "cat", "cow");
        building = map.cur;
    }

    private FloorSettings NextSettings()
    {
        FloorSettings settings = new FloorSettings { deg = Random.Range(0, 4) * 90, flipX = Random.Range(0, 2) == 1, flipZ = Random.Range(0, 2) == 1, deltaX = Random.Range(0, 3), deltaZ = Random.Range(0, 3) };
        if ((map.height + 1) % bonusEvery == 0 && queue.Empty())
        {
            BonusLayout bonus = resources.GetRandomBonusLevel(NextFloorType.RANDOM_BONUS);
            FindObjectOfType<BonusFloorsController>().Show(bonus, map.height + 1);
            settings.layoutName = bonus.layout;
            settings.paletteName = bonus.palette;
            return settings;
        }
        int type = queue.Empty() ? Random.Range(0, resources.GetAllLayouts().Length) : queue.Dequeue();
        settings.layoutName = resources.GetRandomLayoutForType(type);
        settings.paletteName = resources.GetRandomPaletteForTier(map.height / bonusEvery);
        return settings;
    }
}
