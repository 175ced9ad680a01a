using UnityEngine;

/// <summary>
/// The bonus scene's shared objects: particle prefabs, the cat cage and template, the floors' golden fill, and the look of the
/// main camera after a scene.
/// </summary>
public class Scene : MonoBehaviour
{
    public static Scene scene;
    public ParticleSystem mainParticleSystemPrefab;
    public Material timersMaterial;
    public GameObject catCage;
    public ParticleSystem m_PS;
    public ParticleSystem manyFleasPrefab;
    public GameObject catTemplate;
    public ScaleChange bonusCatController;
    public ReturnShop ReturnShop;
    public FloorsCollider floorsCollider;
    public Color herbariumLight = new Color(0.8f, 1f, 0.8f, 1f);

    private void Awake()
    {
        scene = this;
    }

    /// <summary>
    /// The main camera draws every layer again.
    /// </summary>
    public void ForwardMainCamera()
    {
        Camera.main.cullingMask = -1;
        BuildingsLightning.instance.Add(Camera.main);
    }

    /// <summary>
    /// Halves the ambient light.
    /// </summary>
    public void Low()
    {
        RenderSettings.ambientLight = RenderSettings.ambientLight * 0.5f;
    }

    public void RenderSettingsHerbarium()
    {
        RenderSettings.ambientLight = herbariumLight;
    }
}
