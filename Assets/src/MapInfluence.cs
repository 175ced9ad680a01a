using UnityEngine;

/// <summary>
/// An object that marks cells of the walk map; clearing it removes it from the scene.
/// </summary>
public class MapInfluence : MonoBehaviour
{
    public void Clear()
    {
        Destroy(gameObject);
    }
}
