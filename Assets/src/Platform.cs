using System.Collections.Generic;
using Assets.App.Scripts.Model;
using UnityEngine;

/// <summary>
/// A platform of the location: its block spawner and the block sections placed on it.
/// </summary>
public class Platform : MonoBehaviour
{
    public BlockSpawner blockSpawner;
    public List<(Block, Vector3, Vector3)> sections = new List<(Block, Vector3, Vector3)>();
}
