using System.Collections.Generic;
using Assets.App.Scripts.Model;
using UnityEngine;

/// <summary>
/// In the editor, records the blocks a floor's map was built from, with their regeneration cost.
/// </summary>
public class NiceScriptableObject : MonoBehaviour
{
    public List<MeshBlock> objects = new List<MeshBlock>();
    public int cost;

    public void Clean()
    {
        objects.Clear();
        cost = 0;
    }

    public void AddObject(MeshBlock block, int regenCost)
    {
        objects.Add(block);
        cost += regenCost;
    }
}
