using UnityEngine;

/// <summary>
/// A particle that rises, number units a second.
/// </summary>
public class HeavenlyEffect : MonoBehaviour
{
    public float number;

    private void Update()
    {
        transform.position += Vector3.up * number * Time.deltaTime;
    }
}
