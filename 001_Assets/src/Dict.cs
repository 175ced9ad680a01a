using System.Collections.Generic;
using Assets.App.Scripts.Model;
using UnityEngine;

/// <summary>
/// Block lookup keyed by an int built from the x, y and z coordinates.
/// </summary>
public class Dict : Dictionary<int, BlockInfo>
{
    private BlockInfo temp;

    public BlockInfo this[int x, int y, int z]
    {
        get => default;
        set { }
    }
    
    /// <summary>
    /// Two-coordinate indexer over x and z with no y, paired with Remove(x, z).
    /// </summary>
    public BlockInfo this[int x, int z]
    {
        get => default;
        set { }
    }
    
    public void Remove(int x, int z) { }
}
