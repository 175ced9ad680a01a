/*
 * Tests of building the tower: blocks are placed at blocksPerSecond, and finished floors go into a
 * history that the save brings back after a restart. Start reuses the content tests' start to get
 * the LevelsController. Settings builds a FloorSettings with a given layout and rotation and the
 * wood_cottage palette. Some tests drive the whole game through waits, drags and restarts; others
 * call map, sequence and mesh methods directly.
 */
using System.Linq;
using Assets.App.Scripts.Model;
using Firebase.Analytics;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class TowerTests
{
    static LevelsController Start() => ContentTests.Start<LevelsController>();

    static FloorSettings Settings(string layout, int deg = 0) => new FloorSettings { layoutName = layout, paletteName = "wood_cottage", deg = deg };

    [Fact]
    public void TheFirstFloorIsFinishedAndKeptAndTheNextBegins()
    {
        var levels = Start();
        int length = levels.sequence.GetSequenceLength();

        // The wait lasts as long as placing every block of the first floor, plus one second.
        Player.Wait(length / levels.blocksPerSecond + 1);

        Assert.Single(levels.sequence.GetFloorsHistory());
        // Once the first floor is done the map is two levels high, and the index has moved into
        // the next floor.
        Assert.Equal(2, levels.map.height);
        Assert.InRange(levels.sequence.GetIndex(), 1, levels.sequence.GetSequenceLength() - 1);
        Assert.Matches($"Floor 1 text=\"Floor 1: [^\"]+ {length}/{length} blocks\"", Player.Scene());
        Assert.NotEmpty(Player.Find("Floor 1").GetComponent<MeshFilter>().mesh.triangles);
    }

    [Fact]
    public void AFinishedFloorIsSavedCountedAndPeopledAndTheTowerComesBackAfterARestart()
    {
        var levels = Start();
        Player.Wait(2);
        (string layout, int built) = (levels.map.cur.settings.layoutName, levels.sequence.GetIndex());
        // Pausing before the restart saves the partly built floor, which must come back with the
        // same layout and the index at its value or one past it.
        Player.Pause(true);
        TestGame.Start(Application.persistentDataPath);
        levels = Object.FindObjectOfType<LevelsController>();
        Assert.Equal(layout, levels.map.cur.settings.layoutName);
        Assert.InRange(levels.sequence.GetIndex(), built, built + 1);
        Player.Wait(levels.sequence.GetSequenceLength() / levels.blocksPerSecond + 1);
        var settings = GameController.Instance.settings;
        // Finishing the second floor puts two floors in the location's history, counts progress 1
        // and brings an imposter NPC.
        Assert.Equal(2, settings.locations[settings.lastLocation].floorsHistory.Count);
        Assert.Equal(1, GameController.Instance.GetGlobalProgress().Item1);
        Assert.Contains(Object.FindObjectsOfType<Npc>(), n => n.type == Npc.NpcType.IMPOSTER);
        int index = levels.sequence.GetIndex();
        Player.Pause(true);

        TestGame.Start(Application.persistentDataPath);
        levels = Object.FindObjectOfType<LevelsController>();
        Assert.Single(levels.sequence.GetFloorsHistory());
        Assert.Equal(2, levels.map.height);
        Assert.InRange(levels.sequence.GetIndex(), index, index + 1);
    }

    [Fact]
    public void AMeshHasOnlyTheFacesThatNoCubeHides()
    {
        var brick = Start().map.cur.floor.Values.First().block;
        var cubes = new BlockInfo[4, 4, 4];
        // Two cubes stacked at (1,0,1) and (1,1,1) have 12 faces, minus the two touching faces,
        // which gives 10; each face has 6 triangle indices and 4 vertices.
        cubes[1, 0, 1].block = cubes[1, 1, 1].block = brick;

        var mesh = new MeshCreator(cubes).GetMesh(new Vector3Int(), new Vector3Int { x = 4, y = 4, z = 4 });

        Assert.Equal(10 * 6, mesh.triangles.Length);
        Assert.Equal(10 * 4, mesh.vertices.Length);
    }

    [Fact]
    public void FloorsPastTheVisibleCountAreTrimmedButStayInTheHistory()
    {
        var levels = Start();
        // At 3000 blocks a second, one second builds more floors than are shown, so the oldest
        // ones are trimmed from the scene.
        levels.blocksPerSecond = 3000;

        Player.Wait(1);

        Assert.True(levels.sequence.GetFloorsHistory().Count > levels.visibilityCount);
        Assert.InRange(levels.sequence.levelsHeights.Count, levels.visibilityCount - 1, levels.visibilityCount);
        Assert.DoesNotContain("Floor 1 ", Player.Scene());
        Assert.Contains(levels.sequence.GetFloorsHistory(), s => s.paletteName.EndsWith("_gold"));
    }

    [Fact]
    public void ASavedHistoryIsDrawnBackWithTheLastFloorPartlyBuilt()
    {
        // Seven settings alternate office_2 and shop_1; index 6 is even, so floor 7 is office_2
        // and is drawn partly built with 10 blocks, while the six floors before it form the
        // history.
        var sequence = new Sequence(Start().map, 5);

        sequence.DrawHistory(Enumerable.Range(0, 7).Select(i => Settings(i % 2 == 0 ? "office_2" : "shop_1")).ToList(), 10);

        Assert.Equal(6, sequence.GetFloorsHistory().Count);
        Assert.Equal(10, sequence.GetIndex());
        Assert.Equal(4 * 4, sequence.CurrentLevelHeight());
        Assert.Contains("Floor 7 text=\"Floor 7: Round office, Wooden 10/", Player.Scene());
    }

    [Fact]
    public void AVerticalDragEntersScrollModePausesTheBuildingDrawsOlderFloorsAndLeavesAtTheTop()
    {
        var levels = Start();
        levels.blocksPerSecond = 3000;
        Player.Wait(1);
        levels.blocksPerSecond = 20;
        // lowest is the number of the oldest floor still drawn: the map height minus the number of
        // drawn floors.
        int lowest = levels.map.height - levels.sequence.levelsHeights.Count, seen = FirebaseAnalytics.Events.Count;
        float top = Camera.main.transform.position.y;

        // Dragging up and then back down enters scroll mode, which moves the camera down and draws
        // the floor below lowest.
        Player.Drag(540, 1200, 540, 600, 0.5f);
        Assert.DoesNotContain($"Floor {lowest} ", Player.Scene());
        Player.Drag(540, 600, 540, 1200, 0.5f);
        int index = levels.sequence.GetIndex();
        Player.Wait(1);

        // The index does not change during a second in scroll mode, so building is paused.
        Assert.Equal(index, levels.sequence.GetIndex());
        Assert.True(Camera.main.transform.position.y < top);
        Assert.Contains($"Floor {lowest - 1} text=\"Floor {lowest - 1}: ", Player.Scene());
        // A long drag to the top leaves scroll mode and building carries on; the events must log
        // enter, two scrolls each way, up to top and exit.
        Player.Drag(540, 1200, 540, 0, 1f);
        Player.Wait(1);
        Assert.DoesNotContain($"Floor {lowest} ", Player.Scene());
        Assert.NotEqual(index, levels.sequence.GetIndex());
        Assert.Equal(new[] { "ENTER", "SCROLL_DOWN", "SCROLL_DOWN", "SCROLL_UP", "SCROLL_UP", "UP_TO_TOP", "EXIT" },
            FirebaseAnalytics.Events.Skip(seen).Where(e => e.Name == "scroll_mode").Select(e => (string)e.Parameters[0].Value));
    }

    [Fact]
    public void AnOrderedTypeIsBuiltNext()
    {
        var levels = Start();
        // After ordering type 2, the next floor to be built uses shop_1.
        levels.BuildBy(2);

        Player.Wait(levels.sequence.GetSequenceLength() / levels.blocksPerSecond + 1);

        Assert.Equal("shop_1", levels.map.cur.settings.layoutName);
    }

    [Fact]
    public void AFloorSavedToBytesIsReadBackEqual()
    {
        Start();
        // The floor is written to bytes, then read back and compared with the original through
        // their JSON text.
        MapGenerator.ConvertToBytes("office_1");

        var json = JsonConvert.SerializeObject(Object.FindObjectOfType<ResourcesController>().LoadFloor("office_1"));
        Assert.Equal(json, JsonConvert.SerializeObject(MapGenerator.ConvertFromBytes("office_1")));
    }

    [Fact]
    public void ARotatedFloorSwapsItsSidesAndKeepsEveryBlockInside()
    {
        var map = Start().map;
        var floor = map.PrepareNextLevelSync(Settings("shop_1", 90));

        // A 90-degree rotation swaps the sides, giving a floor 5 by 8, and every generated block
        // stays inside it.
        Assert.Equal((5, 8), (floor.size.x, floor.size.z));
        Assert.All(map.GenerateNextLevel(), b => Assert.True(b.parameters.x < 5 && b.parameters.z < 8 && b.parameters.x >= 0 && b.parameters.z >= 0));
    }

    [Fact]
    public void TheFloorAboveStairsLeavesTheirHoleAndTheOrderIsMarked()
    {
        var map = Start().map;
        // The map is reset so the two apartments_1 floors are stacked from scratch.
        map.Reset();
        map.PrepareNextLevelSync(Settings("apartments_1"));
        var first = map.GenerateNextLevel();
        map.PrepareNextLevelSync(Settings("apartments_1"));
        var second = map.GenerateNextLevel();

        // Counts the blocks of a floor that lie on its own bottom level, y 0.
        int Floor(System.Collections.Generic.List<BlockInfo> s) => s.Count(b => b.parameters.y == 0);
        Assert.Equal(49, Floor(first));
        // The second floor has one block fewer at y 0 than the first, which leaves the hole above
        // the stairs.
        Assert.Equal(48, Floor(second));
        Assert.Equal(48, second.Count(b => b.parameters.y == 3));
        // The first generated block carries the first-of-the-floor flag and the last one carries
        // the last-of-the-floor flag.
        Assert.NotEqual(0, first[0].mask & BlockOrderMask.FIRST_OF_THE_FLOOR);
        Assert.NotEqual(0, first[first.Count - 1].mask & BlockOrderMask.LAST_OF_THE_FLOOR);
    }
}
