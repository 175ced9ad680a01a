using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cameras that draw the lit buildings; a bonus camera is synced to draw the same layers as the one it copies.
/// </summary>
public class BuildingsLightning
{
    public static readonly BuildingsLightning instance = new BuildingsLightning();
    public readonly List<Camera> cameras = new List<Camera>();

    public void Add(Camera camera)
    {
        if (!cameras.Contains(camera))
            cameras.Add(camera);
    }

    public void Sync(Camera camera)
    {
        Add(camera);
        camera.cullingMask |= Camera.main.cullingMask;
    }
}
