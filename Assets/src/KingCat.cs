using UnityEngine;

/// <summary>
/// A king cat's male and female models.
/// </summary>
public class KingCat : MonoBehaviour
{
    public GameObject[] prefab;
}
