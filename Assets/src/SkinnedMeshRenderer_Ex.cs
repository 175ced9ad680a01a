using UnityEngine;

/// <summary>
/// The springy motion of an NPC's skinned meshes, switched on or off when a character is applied.
/// </summary>
public class SkinnedMeshRenderer_Ex : MonoBehaviour
{
    public void Init(bool enabled)
    {
        this.enabled = enabled;
    }
}
