using System.Collections.Generic;
using Assets.App.Scripts.Model;
using UnityEngine;

/// <summary>
/// The block list asset: blocks by address, and the block shown for an unknown address.
/// </summary>
public class MeshBlockList : Object
{
    public string[] addresses;
    public MeshBlock[] blocks;
    public MeshBlock errorBlock;

    public Dictionary<string, MeshBlock> ToDictionary()
    {
        var dictionary = new Dictionary<string, MeshBlock>();
        for (int i = 0; i < addresses.Length; i++)
            dictionary[addresses[i]] = blocks[i];
        return dictionary;
    }
}
