/*
 * Tests that spawn NPCs on small hand-built floors and watch them walk. Each floor is described by
 * filling GameData.Map.list with (cell, value) pairs through Floor, and is then handed to
 * SpawnOnFloor. Start runs the game without an engine reset, so rooms and doors a test creates
 * first are still in the scene. Free tells whether a world position lies on one of the cells Floor
 * leaves unwalled. Frames are then advanced until an NPC's path changes, to check that each new
 * walk begins where the last one ended.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NpcTests
{
    /// <summary>
    /// Because reset is false, callers that want a clean engine call Engine.Reset themselves before
    /// this.
    /// </summary>
    static NpcController Start()
    {
        TestGame.Start(reset: false);
        return Object.FindObjectOfType<NpcController>();
    }

    /// <summary>A 24 x 24 strip at offset: floor blocks (-1) under x 2..5, z 2..4, a wall (1) above x 4, z 2..4.</summary>
    static void Floor(bool walled, int offset = 0)
    {
        // Clearing first makes each call describe exactly one floor, so a later call fully
        // replaces the cells of an earlier one.
        GameData.Map.list.Clear();
        for (int x = 2; x <= 5; x++)
            for (int z = 2; z <= 4; z++)
            {
                GameData.Map.list.Add((new Vector3Int(offset + x, 0, z), -1));
                // With walled false only column x == 4 is covered, which leaves x 2, 3 and 5 over
                // z 2..4, that is nine free cells; with walled true every floor cell has a wall
                // above it.
                if (walled || x == 4)
                    GameData.Map.list.Add((new Vector3Int(offset + x, 1, z), 1));
            }
    }

    /// <summary>
    /// The casts truncate, so a position of 3.5 counts as cell 3; for the shifted strip the caller
    /// subtracts the offset before asking.
    /// </summary>
    static bool Free(Vector3 p) => (int)p.x >= 2 && (int)p.x <= 5 && (int)p.x != 4 && (int)p.z >= 2 && (int)p.z <= 4;

    [Fact]
    public void NpcsSpawnOnAFloorsFreeCellsAndWalkFromCellToCell()
    {
        Engine.Reset();
        var controller = Start();
        var room = new GameObject("room", typeof(Room)).GetComponent<Room>();
        room.transform.position = new Vector3(0, 8, 0);
        Floor(false);
        // The second SpawnOnFloor follows on a rebuilt floor, and the type check below expects
        // exactly one NPC of each of its four types, so the human from this first call must no
        // longer be in the scene.
        controller.SpawnOnFloor(0, 0, room, "shop_1", "human");
        Floor(false);
        controller.SpawnOnFloor(1, 0, room, "office_1", "human", "cat", "cow", "imposter");
        Player.Frames(1);

        var npcs = Object.FindObjectsOfType<Npc>();
        Assert.Equal(new[] { Npc.NpcType.HUMAN, Npc.NpcType.CAT, Npc.NpcType.COW, Npc.NpcType.IMPOSTER }, npcs.Select(n => n.type).OrderBy(t => t));
        // The room sits at y 8, and every NPC is expected to stand one unit above it, at y 9, on a
        // free cell.
        Assert.All(npcs, n => Assert.True(Free(n.transform.position) && n.transform.position.y == 9));
        // The renderer at index 1 carries the skin, so the cat's material must be one of the two
        // listed skins.
        Assert.Matches("^Skins/0/(ginger|black)$", npcs.First(n => n.type == Npc.NpcType.CAT).GetComponentsInChildren<SkinnedMeshRenderer>()[1].sharedMaterial.name);
        var human = npcs.First(n => n.type == Npc.NpcType.HUMAN);
        var parts = human.GetComponentsInChildren<SkinnedMeshRenderer>();
        Assert.Equal("Meshes/human_head", parts[0].sharedMesh.name);
        Assert.Matches("^Skins/0/(worker|doctor)$", parts[1].sharedMaterial.name);
        Assert.True(human.Path.Length > 1);

        var first = human.Path;
        // Path is compared by reference, so the loop ends as soon as the NPC takes a new path
        // array; the cap of 300 frames keeps a stuck NPC from hanging the test.
        for (int i = 0; i < 300 && human.Path == first; i++)
            Player.Frames(1);
        // The new path starts at the cell where the old one ended, so the NPC walks from cell to
        // cell without jumping.
        Assert.Equal(first[first.Length - 1], human.Path[0]);
        Assert.True(Free(human.transform.position));
    }

    [Fact]
    public void TheNpcsOfAStripAwayFromTheOriginWalkItsFreeCells()
    {
        Engine.Reset();
        var controller = Start();
        // The strip is shifted 24 units along x, and the same 24 is passed to SpawnOnFloor as its
        // second argument.
        Floor(false, 24);
        controller.SpawnOnFloor(0, 24, new GameObject("room", typeof(Room)).GetComponent<Room>(), "shop_1", "human");
        var human = Object.FindObjectsOfType<Npc>().Single();
        var first = human.Path;
        Assert.True(first.Length > 1);
        for (int i = 0; i < 300 && human.Path == first; i++)
            Player.Frames(1);
        Assert.Equal(first[first.Length - 1], human.Path[0]);
        // The offset is subtracted so that Free can check the cell against the unshifted ranges.
        Assert.True(Free(human.transform.position - new Vector3(24, 0, 0)));
    }

    [Fact]
    public void TheNpcsOfABuiltFloorOpenItsDoors()
    {
        // A full start with a reset builds floors from the save; the loop polls once a second for
        // up to 30 seconds until any door is open.
        TestGame.Start();
        for (int i = 0; i < 30 && !Object.FindObjectsOfType<Door>().Any(d => d.isOpen); i++)
            Player.Wait(1);

        Assert.Contains(Object.FindObjectsOfType<Door>(), d => d.isOpen);
    }

    [Fact]
    public void RoomNpcsOpenTheDoorInTheirWay()
    {
        Engine.Reset();
        var room = new GameObject("room", typeof(Room)).GetComponent<Room>();
        // The room's type and count, rather than type names passed to SpawnOnFloor, decide what
        // spawns here: two cats.
        room.type = Assets.App.Scripts.Model.Block.Element.CAT;
        room.count = 2;
        room.transform.position = new Vector3(2.5f, 1, 2.5f);
        var door = new GameObject("door", typeof(Door)).GetComponent<Door>();
        door.transform.SetParent(room.transform);
        // The door is parented to the room and placed at x 3.5, on the middle cell of the
        // three-cell row built below.
        door.transform.position = new Vector3(3.5f, 1, 2.5f);
        var controller = Start();
        // A single row of floor cells from x 2 to 4 at z 2, with no walls, so any walk along it
        // passes the door's cell.
        GameData.Map.list.Clear();
        for (int x = 2; x <= 4; x++)
            GameData.Map.list.Add((new Vector3Int(x, 0, 2), -1));
        controller.SpawnOnFloor(0, 0, room, "apartments_1");

        Assert.Equal(2, Object.FindObjectsOfType<Npc>().Count(n => n.type == Npc.NpcType.CAT));
        Assert.False(door.isOpen);
        // Two seconds give a cat time to reach the door, which must then be open.
        Player.Wait(2);
        Assert.True(door.isOpen);
    }

    [Fact]
    public void AFloorWithNoFreeCellSpawnsNoneAndClearsTheLastFloorsNpcs()
    {
        Engine.Reset();
        var controller = Start();
        var room = new GameObject("room", typeof(Room)).GetComponent<Room>();
        Floor(false);
        controller.SpawnOnFloor(0, 0, room, "apartments_1", "human", "cat", "imposter");
        // With walled true no cell is free, so this floor can spawn nothing.
        Floor(true);
        controller.SpawnOnFloor(1, 0, room, "apartments_1", "human", "cat");
        Player.Frames(1);

        // An empty scene shows both that the walled floor spawned no NPC and that the three NPCs
        // of the first floor were removed.
        Assert.Empty(Object.FindObjectsOfType<Npc>());
    }
}
