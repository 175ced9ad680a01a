/*
 * Turns a block grid into one mesh of visible faces. Each solid cell in the half-open range
 * from..to gets a quad of two triangles for each side whose neighbour is not solid. Each quad
 * takes UVs from the block's atlas cell. IsCube and Cell share the grid lookup, and Cell wraps
 * heights around the grid's vertical size.
 */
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

    /// <summary>
    /// Up and down come first; GetMesh uses the top texture where side.y is nonzero and the side
    /// texture otherwise.
    /// </summary>
    private static readonly Vector3Int[] sides = { new Vector3Int { y = 1 }, new Vector3Int { y = -1 }, new Vector3Int { x = 1 }, new Vector3Int { x = -1 }, new Vector3Int { z = 1 }, new Vector3Int { z = -1 } };

    static MeshCreator()
    {
        // Atlas cell size in UV units: a texture u of 3 spans 0.375 to 0.5.
        TEXTURE_STEP = 0.125f;
    }

    public MeshCreator(BlockInfo[,,] cubes)
    {
        this.cubes = cubes;
        size = cubes.GetLength(0);
        height = cubes.GetLength(1);
    }

    public Mesh GetMesh(Vector3Int from, Vector3Int to)
    {
        var vertices = new System.Collections.Generic.List<Vector3>();
        var uvs = new System.Collections.Generic.List<Vector2>();
        var triangles = new System.Collections.Generic.List<int>();
        for (int x = from.x; x < to.x; x++)
            for (int y = from.y; y < to.y; y++)
                for (int z = from.z; z < to.z; z++)
                {
                    if (!IsCube(x, y, z))
                        continue;
                    foreach (Vector3Int side in sides)
                    {
                        if (IsCube(x + side.x, y + side.y, z + side.z))
                            continue;
                        TextureCoordinates texture = side.y == 0 ? Cell(x, y, z).block.texture.side : Cell(x, y, z).block.texture.top;
                        // Half a unit out from the cell centre toward the side, so cell (2,0,5)
                        // with side +x gives (3,0.5,5.5).
                        Vector3 center = new Vector3(x + 0.5f + side.x * 0.5f, y + 0.5f + side.y * 0.5f, z + 0.5f + side.z * 0.5f);
                        Vector3 u = side.x != 0 ? new Vector3(0, 0, 0.5f) : new Vector3(0.5f, 0, 0);
                        Vector3 v = side.y != 0 ? new Vector3(0, 0, 0.5f) : new Vector3(0, 0.5f, 0);
                        // Indices are offset by the vertex count before the four new vertices are
                        // added, so they point at those vertices.
                        triangles.AddRange(new[] { 0, 1, 2, 0, 2, 3 }.Select(i => vertices.Count + i));
                        vertices.AddRange(new[] { center - u - v, center - u + v, center + u + v, center + u - v });
                        uvs.AddRange(new[] { new Vector2(texture.u, texture.v), new Vector2(texture.u, texture.v + 1), new Vector2(texture.u + 1, texture.v + 1), new Vector2(texture.u + 1, texture.v) }.Select(p => new Vector2(p.x * TEXTURE_STEP, p.y * TEXTURE_STEP)));
                    }
                }
        Mesh mesh = new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
        mesh.SetUVs(0, uvs);
        return mesh;
    }

    private bool IsCube(int x, int y, int z)
    {
        // x and z outside 0..size count as empty, so faces on the grid border are drawn; y needs
        // no check because Cell wraps it.
        return x >= 0 && z >= 0 && x < size && z < size && Cell(x, y, z).block != null && Cell(x, y, z).block.type == BlockModelType.BLOCK && Cell(x, y, z).block.texture != null;
    }

    private BlockInfo Cell(int x, int y, int z)
    {
        // The double modulo keeps negative y in range: with height 10, y of -1 reads layer 9.
        return cubes[x, (y % height + height) % height, z];
    }
}
