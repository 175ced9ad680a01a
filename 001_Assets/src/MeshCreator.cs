using System;
using System.Linq;
using Assets.App.Scripts.Model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using Animation = UnityEngine.Animation;
using Random = UnityEngine.Random;

/// <summary>
/// Builds a Mesh for the block range between two coordinates, reading block data from the cubes
/// array.
/// </summary>
public class MeshCreator
{
    private BlockInfo[,,] cubes;
    private int height;
    public static float TEXTURE_STEP;

    private int size;

    public Mesh GetMesh(Vector3Int from, Vector3Int to)
    {
        return null;
    }
}
