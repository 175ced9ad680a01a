using UnityEngine;

/// <summary>
/// The 3D scene's models; Map is the map's model, shown once the journey has come far enough.
/// </summary>
public class TheModel : MonoBehaviour
{
    public static TheModel Instance;
    public GameObject Map;

    private void Awake()
    {
        Instance = this;
    }
}
