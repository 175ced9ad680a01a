/*
 * Owns the level's NPCs and the grid they walk on. Awake spawns cats and cows for the rooms in the
 * scene. EndOfTheFloor or GenerateMapAndFreeCellsByBlockSequence rebuild map and the free cell
 * list from block data, swap in a new Algorithm through ReloadGraph, then re-path NPCs.
 * RegenerateNewPath searches for a path to the nearest reachable free cell and flood-fills the
 * NPC's region, recording it in rooms. NPCs call OnNpcEndOfStep after each step, which re-paths
 * those that have run out. Humans, cats and cows come from pools; imposters are cached by skin.
 */
using Assets.App.Scripts.Model;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.App.Scripts.Core;

public class NpcController : MonoBehaviour
{
    [SerializeField]
    private GameObject cowPrefab;

    [SerializeField]
    private GameObject catPrefab;

    [SerializeField]
    private GameObject imposterPrefab;

    [SerializeField]
    private GameObject glowSpherePrefab;
    [SerializeField]
    private GameObject coinPrefab;

    private string[] palette;

    /// <summary>
    /// Walkability grid indexed [x, z]: NOT_ENABLED for blocked cells and POSSIBLE for free ones.
    /// Cells are 2 or more once BoundaryFill4 has painted their region.
    /// </summary>
    private int[,] map;

    /// <summary>
    /// Free cells as (x, z), in the same coordinates as map; RegenerateNewPath draws its candidate
    /// goals from here.
    /// </summary>
    private List<Vector2> cells;

    private int width, depth, height;

    public GameObject npcPrefab;

    private const int COW_ROOM = 2;

    private const int NOT_ENABLED = -2;
    private const int DOOR = -1;
    private const int POSSIBLE = 0;

    private Transform npcContainer;
    public bool fromStarOfCoordinates;

    private string[] skins;
    private readonly string[] skinsDefault = new[] {
            "bear_brown"
            , "bear_beige"
            , "bear_yellow"
            , "bear_panda"
            , "bear_grey"
            , "bear_white"
            , "bunny_black"
            , "bunny_brown"
            , "bunny_beige"
            , "bunny_yellow"
            , "bunny_panda"
            , "bunny_white"
            , "cat_cameo"
            , "cat_orange"
            , "cat_cream"
            , "cat_yellow"
            , "cat_white"
            , "crockodile_yellow"
            , "crockodile_lime"
            , "crockodile_green"
            , "dog_black"
            , "dog_brown"
            , "dog_sand"
            , "dog_carton"
        };

    private Pool<Npc> humanPool;
    private Pool<Npc> catPool;
    private Pool<Npc> cowPool;
    /// <summary>
    /// Imposters are kept one per skin rather than pooled, and an entry is reused on each request
    /// for that skin.
    /// </summary>
    private Dictionary<string, Npc> impostersPool;

    private Grid2D grid;

    private Algorithm algorithm;
    /// <summary>
    /// Every cell any flood fill has painted, one entry per cell; nothing in this class removes
    /// entries.
    /// </summary>
    private List<Vector2> rooms = new List<Vector2>();
    private MyExecutor executor;

    public void RegenerateNewPath(Npc npc, Vector2 pos)
    {
        var backedAlgorithm = new Algorithm(map);

        var goal = new Vector2(-1, -1);
        var npcPath = new[]
        {
            new Vector2(-1, -1)
        };

        // The grid is copied once and restored before each search, so every attempt starts from
        // the same grid, whatever an earlier search left in it.
        int[,] gridCopy = Utils.Copy(backedAlgorithm.grid);

        List<Vector2> possibles = new List<Vector2>();

        var listEndPositions = new List<Vector2>(cells.Count);
        listEndPositions.AddRange(cells);

        while (listEndPositions.Count > 0)
        {
            // Goals are tried nearest first by straight-line distance. The remaining cells are
            // sorted again on each pass, so with n free cells the worst case runs n searches.
            var willCheckPosition = listEndPositions.OrderBy(item => Vector2.Distance(pos, item)).FirstOrDefault();

            backedAlgorithm.grid = Utils.Copy(gridCopy);

            backedAlgorithm.Path(pos, willCheckPosition, out var bPath);

            // A null result or a single point is rejected and that cell is dropped. For example,
            // from (3, 4) with free cells (3, 4), (3, 5) and (9, 9): if (3, 4) yields one point,
            // (3, 5) is tried next.
            if (bPath != null && bPath.Length > 1)
            {
                possibles.Add(willCheckPosition);
                npcPath = bPath;
                goal = willCheckPosition;
                break;
            }

            listEndPositions.Remove(willCheckPosition);
        }

        // The position is truncated to its cell. If that cell still holds POSSIBLE, its whole
        // connected region is painted, which writes into map itself.
        FillRoomIndex((int)pos.x, (int)pos.y, POSSIBLE);

        // Once any fill has happened, rooms stays non-empty, so this check passes on every later
        // call. Before that, a found path is not assigned.
        if (rooms.Count > 0)
        {
            UnityEngine.Debug.LogFormat("possibles.Count: {0}", possibles.Count);
            if (possibles.Count > 0)
            {
                UnityEngine.Debug.LogFormat("npcPath: {0}", npcPath.Length);
                npc.Path = npcPath;
            }
            else
            {
                UnityEngine.Debug.LogFormat("NpcController.RegenerateNewPath FAILED! {0}", npc.type);
                if (npc.type == Npc.NpcType.COW)
                {
                    // A cow with no goal gets a new Algorithm over the current map and the no-path
                    // sentinel, so the next OnNpcEndOfStep tries it again.
                    ReloadGraph(map);
                    npc.Path = new Vector2[] { new Vector2(-1, -1) };
                }
                if (npc.type == Npc.NpcType.CAT)
                {
                    ReloadGraph(map);
                    npc.Path = new Vector2[] { new Vector2(-1, -1) };
                    // A cat takes the first non-null path between two different painted cells,
                    // which starts at a painted cell rather than at pos. Humans and imposters keep
                    // their old path.
                    foreach (var room in rooms)
                    {
                        foreach (var otherRoom in rooms)
                        {
                            if (otherRoom == room) continue;

                            backedAlgorithm.grid = Utils.Copy(gridCopy);
                            backedAlgorithm.Path(room, otherRoom, out var bPath);

                            if (bPath != null)
                            {
                                UnityEngine.Debug.LogFormat("HAX! bPath.Length: {0}", bPath.Length);
                                npc.Path = bPath;
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    private void FillRoomIndex(int x, int z, int index)
    {
        // Out-of-range cells and cells not holding index are left alone. The fill colour is 2 plus
        // the number of cells painted so far, fixed for the whole fill.
        if (x < 0 || z < 0 || x >= map.GetLength(0) || z >= map.GetLength(1))
            return;
        if (map[x, z] != index)
            return;

        BoundaryFill4(x, z, 2 + rooms.Count);
    }
    private void BoundaryFill4(int x, int y, int fill_color)
    {
        // Recursive four-way fill. It stops at the grid edge, at cells already of this colour and
        // at negative cells (blocked or door), but repaints non-negative cells of any other
        // colour. Recursion depth grows with the size of the region.
        if (x < 0 || y < 0 || x >= map.GetLength(0) || y >= map.GetLength(1))
            return;
        int interior_color = map[x, y];
        if (interior_color == fill_color)
            return;
        if (interior_color < 0)
            return;

        rooms.Add(new Vector2(x, y));

        map[x, y] = fill_color;
        BoundaryFill4(x, y + 1, fill_color);
        BoundaryFill4(x, y - 1, fill_color);
        BoundaryFill4(x + 1, y, fill_color);
        BoundaryFill4(x - 1, y, fill_color);
    }

    /// <summary>
    /// Runs the same search as RegenerateNewPath but waits 0.01 s after each attempt, spreading the
    /// searches over frames. The fill and the failure handling read this.map as it stands when the
    /// loop ends, which may be a newer map if one was built during the waits.
    /// </summary>
    private IEnumerator RegenerateNewPathCoroutine(Npc npc, Vector2 pos)
    {
        var backedAlgorithm = new Algorithm(map);

        var goal = new Vector2(-1, -1);
        var npcPath = new[]
        {
            new Vector2(-1, -1)
        };

        int[,] gridCopy = Utils.Copy(backedAlgorithm.grid);

        List<Vector2> possibles = new List<Vector2>();


        var listEndPositions = new List<Vector2>(cells.Count);
        listEndPositions.AddRange(cells);

        while (listEndPositions.Count > 0)
        {
            var willCheckPosition = listEndPositions.OrderBy(item => Vector2.Distance(pos, item)).FirstOrDefault();

            backedAlgorithm.grid = Utils.Copy(gridCopy);

            backedAlgorithm.Path(pos, willCheckPosition, out var bPath);

            yield return new WaitForSeconds(0.01f);

            if (bPath != null && bPath.Length > 1)
            {
                possibles.Add(willCheckPosition);
                npcPath = bPath;
                goal = willCheckPosition;
                break;
            }

            listEndPositions.Remove(willCheckPosition);
        }

        FillRoomIndex((int)pos.x, (int)pos.y, POSSIBLE);

        if (rooms.Count > 0)
        {
            UnityEngine.Debug.LogFormat("possibles.Count: {0}", possibles.Count);
            if (possibles.Count > 0)
            {
                UnityEngine.Debug.LogFormat("npcPath: {0}", npcPath.Length);
                npc.Path = npcPath;
            }
            else
            {
                UnityEngine.Debug.LogFormat("NpcController.RegenerateNewPath FAILED! {0}", npc.type);

                if (npc.type == Npc.NpcType.COW)
                {
                    ReloadGraph(map);
                    npc.Path = new Vector2[] { new Vector2(-1, -1) };
                }
                if (npc.type == Npc.NpcType.CAT)
                {
                    ReloadGraph(map);
                    npc.Path = new Vector2[] { new Vector2(-1, -1) };
                    foreach (var room in rooms)
                    {
                        foreach (var otherRoom in rooms)
                        {
                            if (otherRoom == room) continue;

                            backedAlgorithm.grid = Utils.Copy(gridCopy);
                            backedAlgorithm.Path(room, otherRoom, out var bPath);

                            if (bPath != null)
                            {
                                UnityEngine.Debug.LogFormat("HAX! bPath.Length: {0}", bPath.Length);
                                npc.Path = bPath;
                                yield break;
                            }
                        }
                    }
                }
            }
        }
    }

    private void Awake()
    {
        var containerGo = new GameObject("npcContainer");
        containerGo.transform.SetParent(transform);
        npcContainer = containerGo.transform;

        // Every cell starts blocked until a floor map is built.
        map = Grid2D.AllBlocked();
        algorithm = new Algorithm(map);

        var sceneRooms = FindObjectsOfType<Room>().ToList();

        foreach (var item in sceneRooms)
        {
            var count = item.count;
            var skin = "human";
            var type = Npc.NpcType.HUMAN;
            if (item.type == Block.Element.COW)
            {
                skin = "cow";
                // Cow rooms ask for between count and 1.5 times count cows; count 4 passes the
                // range 4 to 6. Cat rooms ask for between 2 and count cats. Other rooms are
                // skipped.
                count = Utils.RandomRange(item.count, (int)(item.count * 1.5f));

                type = Npc.NpcType.COW;
            }
            else if (item.type == Block.Element.CAT)
            {
                skin = "cat";
                count = Utils.RandomRange(2, item.count);

                type = Npc.NpcType.CAT;
            }
            else
            {
                continue;
            }

            for (int i = 0; i < count; i++)
            {
                // Every room NPC uses npcPrefab and is moved up to 0.3 units in x and z from the
                // room. It keeps the no-path sentinel until a map build re-paths it.
                var npc = Instantiate(npcPrefab, item.transform.position, Quaternion.identity, npcContainer);
                npc.transform.Translate(new Vector3(UnityEngine.Random.Range(-0.3f, 0.3f), 0, UnityEngine.Random.Range(-0.3f, 0.3f)));
                var newNpc = npc.GetComponent<Npc>();

                newNpc.controller = this;
                newNpc.GetAsDoor = item.GetAsDoor;
                newNpc.SetSkin(skin, type);
            }
        }

    }
    private void ReloadGraph(int[,] map)
    {
        this.map = map;
        // Must follow every map rebuild so that searches through algorithm see the new grid.
        this.algorithm = new Algorithm(this.map);
    }
    /// <summary>
    /// Unknown names fall through to "human". Each NPC is placed at the cell centre, one unit above
    /// y. A pool's factory captures the skin of the call that first created the pool, so later NPCs
    /// from that pool use that skin (for a player's skin or none, a random default one each) until
    /// EndOfTheFloor drops the pools.
    /// </summary>
    public Npc GenerateNpcInRandomPlaceWithTarget(int x, int y, int z, string name, string skin = null)
    {
        Npc npc;
        switch (name)
        {
            default:
            case "human":
                if (humanPool == null)
                {
                    humanPool = new Pool<Npc>(() =>
                        {
                            var go = Instantiate(npcPrefab, Vector3.zero, Quaternion.identity, npcContainer);

                            var npcSkin = skin;
                            // Checked inside the factory, so each new human draws its own random
                            // default skin.
                            if (npcSkin == null || npcSkin.Contains("player"))
                            {
                                npcSkin = skinsDefault[UnityEngine.Random.Range(0, skinsDefault.Length)];
                            }
                            var newNpc = go.GetComponent<Npc>();
                            newNpc.controller = this;
                            newNpc.SetSkin(npcSkin, Npc.NpcType.HUMAN);

                            go.AddComponent<SkinnedMeshRenderer_Ex>();

                            return newNpc;
                        }
                        , (npc) =>
                        {
                            npc.gameObject.SetActive(false);
                        }
                        , (npc) =>
                        {
                            npc.gameObject.SetActive(true);
                        });
                }

                npc = humanPool.Get();

                npc.transform.position = new Vector3(x + 0.5f, y + 1, z + 0.5f);
                // The door lookup is cleared on every reuse; SpawnOnFloor sets it again
                // afterwards.
                npc.GetAsDoor = null;
                // Makes the next SetCharacter call apply the character again, even though the
                // pooled NPC was set up before.
                npc.GetCharacter().NeedRegenerate = true;
                break;

            case "cat":
                if (catPool == null)
                {
                    catPool = new Pool<Npc>(() =>
                        {
                            var go = Instantiate(catPrefab, Vector3.zero, Quaternion.identity, npcContainer);
                            if (skin == null)
                            {
                                // Assigns the captured skin itself, so the first random pick is
                                // kept for every later cat from this pool.
                                skin = skinsDefault[UnityEngine.Random.Range(0, skinsDefault.Length)];
                            }
                            var newNpc = go.GetComponent<Npc>();
                            newNpc.controller = this;
                            newNpc.SetSkin(skin, Npc.NpcType.CAT);

                            go.AddComponent<SkinnedMeshRenderer_Ex>();

                            return newNpc;
                        }
                        , npc =>
                        {
                            npc.gameObject.SetActive(false);
                        }
                        , (npc) =>
                        {
                            npc.gameObject.SetActive(true);
                        });
                }

                npc = catPool.Get();
                npc.transform.position = new Vector3(x + 0.5f, y + 1, z + 0.5f);
                npc.GetAsDoor = null;
                npc.GetCharacter().NeedRegenerate = true;
                break;

            case "cow":
                if (cowPool == null)
                {
                    cowPool = new Pool<Npc>(() =>
                        {
                            var go = Instantiate(cowPrefab, Vector3.zero, Quaternion.identity, npcContainer);
                            if (skin == null)
                            {
                                skin = skinsDefault[UnityEngine.Random.Range(0, skinsDefault.Length)];
                            }
                            var newNpc = go.GetComponent<Npc>();
                            newNpc.controller = this;
                            newNpc.SetSkin(skin, Npc.NpcType.COW);

                            go.AddComponent<SkinnedMeshRenderer_Ex>();

                            // Cows grow by up to 10%; a roll of 0.5 scales them by 1.05.
                            go.transform.localScale *= 1f + UnityEngine.Random.Range(0f, 1f) / 10f;

                            return newNpc;
                        }
                        , (npc) =>
                        {
                            npc.gameObject.SetActive(false);
                        }
                        , (npc) =>
                        {
                            npc.gameObject.SetActive(true);
                        });
                }

                npc = cowPool.Get();
                npc.transform.position = new Vector3(x + 0.5f, y + 1, z + 0.5f);
                npc.GetAsDoor = null;
                npc.GetCharacter().NeedRegenerate = true;
                break;

            case "imposter":
                if (impostersPool == null)
                {
                    impostersPool = new Dictionary<string, Npc>();
                }

                // skin must not be null, because a Dictionary lookup with a null key throws. The
                // == null test also catches an entry whose object has been destroyed.
                if (!impostersPool.TryGetValue(skin, out npc) || npc == null)
                {
                    var go = Instantiate(imposterPrefab, Vector3.zero, Quaternion.identity, npcContainer);
                    npc = go.GetComponent<Npc>();
                    npc.controller = this;
                    npc.SetSkin(skin, Npc.NpcType.IMPOSTER);
                    // New imposters are stored inactive; SpawnOnFloor activates them.
                    go.SetActive(false);
                    impostersPool[skin] = npc;
                }

                npc.transform.position = new Vector3(x + 0.5f, y + 1, z + 0.5f);
                npc.GetAsDoor = null;
                npc.GetCharacter().NeedRegenerate = true;
                break;
        }

        return npc;
    }
    /// <summary>
    /// Empties and drops the pools and the imposters, then rebuilds the map for a strip 24 wide,
    /// starting at offset, 5 high and 24 deep. For example, offset 48 covers x 48 to 71. Blocks in
    /// the strip must have y in 0..4 and z in 0..23, or indexing throws.
    /// </summary>
    public void EndOfTheFloor(int level, int offset)
    {
        humanPool?.Clear();
        cowPool?.Clear();
        catPool?.Clear();
        foreach (var imposter in impostersPool?.Values ?? Enumerable.Empty<Npc>())
            Destroy(imposter.gameObject);
        impostersPool?.Clear();
        // With the pools dropped, the next request builds new factories that capture the new skin.
        humanPool = cowPool = catPool = null;

        UnityEngine.Debug.LogFormat($"MAP {level} {offset} {offset + 24}");
        var list = GameData.Map.list;

        int x = 24;
        int y = 5;
        int z = 24;

        int[,,] arr = new int[x, y, z];
        for (int i = 0; i < x; i++)
            for (int j = 0; j < y; j++)
                for (int k = 0; k < z; k++)
                    arr[i, j, k] = 0;


        foreach (var value in list)
        {
            // Only blocks whose x lies in [offset, offset + 24) are kept, shifted to strip-local
            // x.
            if (value.position.x < offset || value.position.x >= offset + x)
            {
                continue;
            }
            int X = value.position.x - offset;
            int Y = value.position.y;
            int Z = value.position.z;

            arr[X, Y, Z] = (int)value.element;
        }
        cells = new List<Vector2>();

        // map is indexed by world x, as cells and NPCs are; cells before the strip stay blocked.
        var map = new int[offset + x, z];
        for (int i = 0; i < offset; i++)
            for (int k = 0; k < z; k++)
                map[i, k] = NOT_ENABLED;
        for (int i = 0; i < x; i++)
        {
            for (int k = 0; k < z; k++)
            {
                var pos = new Vector2(offset + i, k);
                // A cell is free when its ground layer is -1 or lower, the layer above is empty,
                // and the one above that is 0 or 2. A column (-1, 0, 2) is free; (-1, 3, 0) is
                // not.
                if (arr[i, 0, k] <= -1)
                {
                    if (arr[i, 1, k] == 0 && (arr[i, 2, k] == 0 || arr[i, 2, k] == 2))
                    {
                        cells.Add(pos);
                        map[offset + i, k] = POSSIBLE;
                        // When an executor is set, its NotEnabled set is kept in step with the
                        // blocked cells.
                        if (executor != null)
                        {
                            executor.NotEnabled.Remove(pos);
                        }
                        continue;
                    }
                }
                map[offset + i, k] = NOT_ENABLED;
                if (executor != null && !executor.NotEnabled.Contains(pos))
                {
                    executor.NotEnabled.Add(pos);
                }
            }
        }


        ReloadGraph(map);

        // GetComponentsInChildren without includeInactive skips inactive NPCs. Only NPCs inside
        // the strip whose path is missing, empty or ends in the sentinel are re-pathed.
        foreach (var npc in npcContainer.GetComponentsInChildren<Npc>())
        {
            if (npc.transform.position.x < offset || npc.transform.position.x >= offset + x)
            {
                continue;
            }
            if (npc.Path == null || npc.Path.Length == 0 || npc.Path[npc.Path.Length - 1].x == -1)
            {
                RegenerateNewPath(npc, new Vector2(npc.transform.position.x, npc.transform.position.z));
            }
        }
    }
    public void TurnFast(bool enabled)
    {
        // Inactive NPCs are skipped, so they keep their current animation state.
        foreach (var npc in npcContainer.GetComponentsInChildren<Npc>())
        {
            if (enabled)
                npc.GetComponent<Animator>().Play("Run");
            else
                npc.GetComponent<Animator>().Play("Walk");
        }
    }
    public void GenerateMapAndFreeCellsByBlockSequence(FloorType level)
    {
        var info = level.info;
        (this.width, this.height, this.depth) = (level.size.x, level.size.y, level.size.z);

        var blocks = Resources.Load<MeshBlockList>("MeshBlockList").ToDictionary();
        var errorBlock = Resources.Load<MeshBlockList>("MeshBlockList").errorBlock;
        // Hashes of cells the level marks free whatever blocks they hold.
        var cellsSet = new HashSet<int>(level.info.freeCellsHash);

        UnityEngine.Debug.LogFormat("GenerateMapAndFreeCellsByBlockSequence info: {0}", info);

        FillMap(info, blocks, errorBlock, cellsSet);

        UnityEngine.Debug.LogFormat("GenerateMapAndFreeCellsByBlockSequence cells: {0}", cells.Count);
        ReloadGraph(map);

        foreach (var npc in npcContainer.GetComponentsInChildren<Npc>())
        {
            // Destroy in FillMap takes effect at the end of the frame, so the NPCs removed there
            // are still found and re-pathed here.
            RegenerateNewPath(npc, new Vector2(npc.transform.position.x, npc.transform.position.z));
        }
    }

    private void FillMap(BlockInfo info, Dictionary<string, MeshBlock> blocks, MeshBlock errorBlock, HashSet<int> cellsSet)
    {
        var list = info.list;
        var fullCount = this.width * this.depth * this.height;
        var matrix = new int[fullCount];


        var npcContainerChildCount = npcContainer.childCount;
        for(int i = 0; i < npcContainerChildCount; i++)
        {
            // The container also holds the block objects created below, so a rebuild removes the
            // previous blocks as well as the NPCs.
            Destroy(npcContainer.GetChild(i).gameObject);
        }

        if (Application.isEditor)
        {
            var nslo = GetComponent<NiceScriptableObject>();
            if (nslo != null)
            {
                nslo.Clean();
            }
            else
            {
                UnityEngine.Debug.LogError($"NiceScriptableObject == null");
            }
        }
        else
        {
            UnityEngine.Debug.LogError($"Application State is not an Editor");
        }

        // info.list and info.blocks are read in step, so blocks needs at least as many entries.
        // Entries past width*depth*height are ignored.
        for (int i = 0; i < list.Count; i++)
        {
            if ((this.width * this.depth * this.height) <= i) break;

            var regenCost = 0;
            var address = list[i];
            var blockData = info.blocks[i];
            var position = blockData.position;
            var rotateY = blockData.rotateY;
            var block = blocks.ContainsKey(address) ? blocks[address] : errorBlock;
            if (block == errorBlock)
            {
                UnityEngine.Debug.LogErrorFormat("block_address = {0}", address);
            }
            // Flat index is x + z*width + y*width*depth. With width 10 and depth 8, position (2,
            // 1, 3) gives 2 + 30 + 80 = 112. A position outside the size either throws or lands in
            // another cell's slot.
            var index = position.x + position.z * this.width + position.y * this.width * this.depth;
            var go = Instantiate(block.obj, npcContainer);
            go.transform.position = new Vector3(position.x, position.y, position.z);
            go.transform.localRotation = Quaternion.Euler(0, rotateY, 0);

            // Slots with no block stay 0, which the free-cell test reads as empty.
            matrix[index] = block.id;


            if (Application.isEditor)
            {
                var nslo = GetComponent<NiceScriptableObject>();
                if (nslo != null)
                {
                    nslo.AddObject(block, regenCost);
                }
                else
                {
                    UnityEngine.Debug.LogError($"NiceScriptableObject == null");
                }
            }
            else
            {
                UnityEngine.Debug.LogError($"Application State is not an Editor");
            }
        }
        cells = new List<Vector2>();

        var map = new int[this.width, this.depth];
        for (int i = 0; i < this.width; i++)
        {
            for (int k = 0; k < this.depth; k++)
            {
                var pos = new Vector2(i, k);
                // The column needs at least three layers; a height below 3 makes the free test
                // index out of range.
                var m = new int[this.height];
                for (int j = 0; j < this.height; j++)
                {
                    var shift = i + k * this.width + j * this.width * this.depth;
                    m[j] = matrix[shift];
                }

                var isPossible = m[0] <= -1 && m[1] == 0 && (m[2] == 0 || m[2] == 2);

                int hash;
                // unchecked lets the products wrap instead of throwing. The cell's x, z and
                // third-layer value are each multiplied by a constant and XORed. A result matching
                // an entry of freeCellsHash forces the cell free.
                unchecked
                {
                    const uint p1 = 73939133;
                    const uint p2 = 95485697;
                    const uint p3 = 91939883;

                    uint h1 = (uint)i * p1;
                    uint h2 = (uint)k * p2;
                    uint h3 = (uint)m[2] * p3;

                    hash = (int)(h1 ^ h2 ^ h3);
                }

                if (isPossible || cellsSet.Contains(hash))
                {
                    cells.Add(pos);
                    map[i, k] = POSSIBLE;
                    if (executor != null)
                    {
                        executor.NotEnabled.Remove(pos);
                    }
                    continue;
                }
                map[i, k] = NOT_ENABLED;
                if (executor != null && !executor.NotEnabled.Contains(pos))
                {
                    executor.NotEnabled.Add(pos);
                }

            }
        }
        // This map is width by depth with no offset, unlike the strip map built by EndOfTheFloor.
        this.map = map;
    }

    public void Clear()
    {
        // Only MapInfluence components on active objects are found.
        var influences = FindObjectsOfType<MapInfluence>();
        for (int i = 0; i < influences.Length; i++)
        {
            influences[i].Clear();
        }

    }
    /// <summary>
    /// Called when an NPC finishes a step: each NPC standing at the end of its path gets a new one
    /// from its cell.
    /// </summary>
    public void OnNpcEndOfStep()
    {
        foreach (var npc in npcContainer.GetComponentsInChildren<Npc>())
        {
            if (!npc.HasStepsLeft)
            {
                RegenerateNewPath(npc, new Vector2(npc.transform.position.x, npc.transform.position.z));
            }
        }
    }

    /// <summary>
    /// Builds the map of the floor strip at offset, then puts one NPC of each name (human, cat,
    /// cow, imposter) on a random free cell at the room's height, in a skin SkinsController gives
    /// for its type and the floor's layout, and sends it on a path through the room's doors. A
    /// floor with no free cell gets none.
    /// </summary>
    public void SpawnOnFloor(int level, int offset, Room room, string layout, params string[] names)
    {
        EndOfTheFloor(level, offset);
        var skinsController = Controller.skins;
        foreach (var name in names)
        {
            // cells is only rebuilt in EndOfTheFloor above, so an empty floor stops before the
            // first NPC.
            if (cells.Count == 0)
                return;
            // Matching ignores case; a name that does not parse leaves type as HUMAN, the enum's
            // first value.
            Enum.TryParse(name, true, out Npc.NpcType type);
            // kinds must not be empty: Random.Range(0, 0) returns 0, and indexing an empty array
            // throws.
            var kinds = skinsController.GetForLayout((int)type, layout);
            var cell = cells[UnityEngine.Random.Range(0, cells.Count)];
            var npc = GenerateNpcInRandomPlaceWithTarget((int)cell.x, (int)room.transform.position.y, (int)cell.y, name, kinds[UnityEngine.Random.Range(0, kinds.Length)]);
            npc.GetAsDoor = room.GetAsDoor;
            npc.gameObject.SetActive(true);
            // The search starts from the chosen cell rather than from the NPC's transform.
            RegenerateNewPath(npc, cell);
        }
    }

    public GameObject GetGlowPrefab()
    {
        return glowSpherePrefab;
    }
}

/// <summary>
/// Search node: f is cost plus heuristic, so cost 3 and heuristic 4.5 give 7.5. parent links to
/// another Cell, so following parents yields a chain of cells.
/// </summary>
[System.Serializable]
public class Cell
{
    public Vector2 position;
    public float cost, heuristic;

    public Cell parent;

    public float f
    {
        get { return cost + heuristic; }
    }
}
