/*
 * Stores BlockInfo under one int key packed from x, y and z; the two-coordinate indexer and Remove
 * use layer y = 0.
 */
using System.Collections.Generic;
using Assets.App.Scripts.Model;
using UnityEngine;

public class Dict : Dictionary<int, BlockInfo>
{
    private BlockInfo temp;

    public BlockInfo this[int x, int y, int z]
    {
        // A missing key yields default instead of throwing.
        get => TryGetValue(Key(x, y, z), out temp) ? temp : default;
        set => this[Key(x, y, z)] = value;
    }
    
    public BlockInfo this[int x, int z]
    {
        get => this[x, 0, z];
        set => this[x, 0, z] = value;
    }
    
    public void Remove(int x, int z) { Remove(Key(x, 0, z)); }

    /// <summary>
    /// Packs as y*1000000 + x*1000 + z, e.g. (2, 1, 3) gives 1002003; keys stay distinct only while
    /// x and z are in 0..999.
    /// </summary>
    public static int Key(int x, int y, int z) => (y * 1000 + x) * 1000 + z;
}
