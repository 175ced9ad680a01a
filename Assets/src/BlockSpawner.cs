using UnityEngine;

/// <summary>
/// Spawns a platform's blocks from its prefab and gives the platform the material of its atlas.
/// </summary>
public class BlockSpawner : MonoBehaviour
{
    public Component prefabComponent;
    public Renderer platform;

    public void SetMaterial(string atlas)
    {
        platform.sharedMaterial = Resources.Load<Material>("Materials/" + atlas);
    }
}
