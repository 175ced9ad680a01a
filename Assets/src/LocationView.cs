using UnityEngine;

/// <summary>
/// One location's look: its sky, light, ground and fog, and its platform sets.
/// </summary>
public class LocationView : MonoBehaviour
{
    public GameObject skybox;
    public Color lightColor;
    public Color groundColor;
    public Color groundColorEmission;
    public Color ambientColor;
    public float intensity;
    public bool isFog;
    public string platformsLeft;
    public string platformsCenter;
    public string platformsRight;
}
