using UnityEngine;

public class Tessellation : MonoBehaviour
{
    /// <summary>
    /// Readonly and never assigned, so it always keeps its default value.
    /// </summary>
    private readonly float period;
    private float timeX;
    private float timeY;
    private float rotation;

    public bool isEnable;

    private void Update()
    {
    }
}
