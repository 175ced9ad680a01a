using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The blocks placed in the world, each by position and element code (below 0 a solid block, 0 empty);
/// NpcController reads a floor's strip of Map.list to build its walk map.
/// </summary>
public class GameData
{
    public static readonly GameData Map = new GameData();

    public readonly List<(Vector3Int position, int element)> list = new List<(Vector3Int position, int element)>();
}
