using UnityEngine;

/// <summary>
/// The block shown on the loading screen.
/// </summary>
public class CubeMesh : MonoBehaviour
{
}
