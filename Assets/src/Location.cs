using UnityEngine;

/// <summary>
/// The scene's location: its views (Earth, Moon), backgrounds, platforms, sky, light, ground and fog, and the ranges a new
/// location is generated from.
/// </summary>
public class Location : MonoBehaviour
{
    public LocationView[] locations;
    public Background[] backgrounds;
    public Platform[] platforms;
    public GameObject skybox;
    public Light light;
    public Renderer ground;
    public GameObject fog;
    public Color ambientColor;
    public float ambientIntensity;
    public Color fogColor;
    public int minMoving;
    public int maxMoving;
    public int minObstacles;
    public int maxObstacles;
    public int zOffsetMin;
    public int zOffsetMax;
    public int blocksMin;
    public int blocksMax;
}
