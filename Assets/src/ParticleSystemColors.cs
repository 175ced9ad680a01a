using UnityEngine;

/// <summary>
/// The colours of the scenes' particles.
/// </summary>
public class ParticleSystemColors : MonoBehaviour
{
    public static ParticleSystemColors instance;
    public Color catColor = new Color(1f, 0.8f, 0.2f, 1f);

    private void Awake()
    {
        instance = this;
    }
}
