using UnityEngine;

/// <summary>
/// A cat with a male and a female model.
/// </summary>
public class MultipleCat : MonoBehaviour
{
    public GameObject[] prefab;
}
