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

    private CameraForwardSmooth cameraSmooth;

    private LocationSettings location;

    private Room room;

    private void Awake()
    {
        resources = Controller.resources;
        map = new MapGenerator();
        map.SetBlocks(resources.blocks);
        sequence = new Sequence(map, visibilityCount);
        cameraSmooth = GetComponentInChildren<CameraForwardSmooth>();
    }

    private void Start()
    {
        Draw();
    }

    /// <summary>
    /// Once the tower is up, a switch of location draws the new location's own tower in place of the old one and saves the switch.
    /// </summary>
    internal void ChangeLocation()
    {
        if (location == null || location == GameController.Instance.Location)
            return;
        sequence.Clear();
        Draw();
        Local.SaveSettings(GameController.Instance);
    }

    private void Draw()
    {
        location = GameController.Instance.Location;
        if (location.floorsHistory != null && location.floorsHistory.Count > 0)
            sequence.DrawHistory(location.floorsHistory, location.lastFloorCount);
        else
        {
            map.PrepareNextLevelSync(NextSettings());
            sequence.DrawFloor();
            location.floorsHistory = new List<FloorSettings> { map.cur.settings };
        }
        building = map.cur;
        sequence.SetCameraToUp();
    }

    /// <summary>
    /// A vertical drag of 20 or more scrolls: down enters scroll mode, then draws older floors; up takes them off again, and at
    /// the top leaves scroll mode. Then the building goes on unless in scroll mode.
    /// </summary>
    private void Update()
    {
        float drag = cameraSmooth.TargetYDelta();
        if (drag <= -20f || (drag >= 20f && sequence.isInScroll))
        {
            Scroll(drag < 0 ? (sequence.isInScroll ? ScrollMode.SCROLL_DOWN : ScrollMode.ENTER) : sequence.levelsHeights.Count > visibilityCount ? ScrollMode.SCROLL_UP : ScrollMode.UP_TO_TOP);
            if (!sequence.isInScroll)
                Scroll(ScrollMode.EXIT);
        }
        if (Mathf.Abs(drag) >= 20f)
            cameraSmooth.SetY(Camera.main.transform.position.y);
        if (sequence.isInScroll)
            return;
        blocks += blocksPerSecond * (GameRoot.Instance.doubleSpeed.isEnabled ? 2 : 1) * Time.deltaTime;
        int count = (int)blocks;
        blocks -= count;
        sequence.DrawCount(count, 1, NextSettings, null, FloorBuilt);
        location.lastFloorCount = sequence.GetIndex();
    }

    /// <summary>
    /// Orders a floor of the given layout type; floors with no order get a random type.
    /// </summary>
    public void BuildBy(int type)
    {
        queue.Put(type);
    }

    /// <summary>
    /// The ordered floors are built at once, the current one finished first.
    /// </summary>
    public void BuildNow(int floors)
    {
        sequence.DrawCount(int.MaxValue, floors, NextSettings, null, FloorBuilt);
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
        cameraSmooth.SetScrollModeInput(sequence.isInScroll);
        Analytics.SendScrollMode(mode, sequence.levelsHeights.Count);
    }

    /// <summary>
    /// A floor is finished and the next begun: the tower is saved, the floor counts as built, and NPCs come to its rooms.
    /// </summary>
    private void FloorBuilt()
    {
        sequence.SetCameraToUp();
        GameController game = GameController.Instance;
        LocationSettings location = game.Location;
        location.floorsHistory = new List<FloorSettings>(sequence.GetFloorsHistory()) { map.cur.settings };
        location.lastFloorCount = 0;
        game.settings.floors.Add(resources.GetIndexByLayoutName(building.settings.layoutName) + 1);
        Local.SaveSettings(game);
        Analytics.EndOfTheLevel(map.height - 1, game.settings.indexLocation.ToString());
        Leaderboards.Report(map.height - 1);
        GameData.Map.list.Clear();
        foreach (Dict part in new[] { building.floor, building.outerWalls, building.innerWalls, building.furniture, building.doors, building.stairs })
            foreach (BlockInfo info in part.Values)
                GameData.Map.list.Add((new Vector3Int { x = info.parameters.x, y = info.parameters.y + (part == building.doors ? 1 : 0), z = info.parameters.z }, part == building.floor ? -1 : part == building.doors ? 2 : 1));
        if (room != null)
            Destroy(room.gameObject);
        room = new GameObject("Room", typeof(Room)).GetComponent<Room>();
        room.transform.position = new Vector3(0, sequence.CurrentLevelHeight() - building.size.y, 0);
        foreach (BlockInfo info in building.doors.Values)
        {
            Transform door = new GameObject("Door", typeof(Door)).transform;
            door.SetParent(room.transform);
            door.localPosition = new Vector3(info.parameters.x, info.parameters.y, info.parameters.z);
        }
        FindObjectOfType<NpcController>().SpawnOnFloor(map.height - 1, 0, room, building.settings.layoutName, "human", "cat", "cow", "imposter");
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
