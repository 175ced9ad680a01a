using System.Collections;
using UnityEngine;

/// <summary>
/// A cat in its cage: it falls under gravity until it stands on the cage floor; prefab holds its male and female models.
/// </summary>
public class CatCage : MonoBehaviour
{
    public bool gravity = true;
    public Coroutine moveCoroutine;
    public GameObject[] prefab;

    private void Update()
    {
        if (gravity && transform.localPosition.y > 0f)
            transform.localPosition += Vector3.up * Mathf.Max(-transform.localPosition.y, -9.81f * Time.deltaTime);
    }

    /// <summary>
    /// Holds the cat where it is while gravity is off.
    /// </summary>
    public IEnumerator StopMoveCoroutine()
    {
        Vector3 position = transform.localPosition;
        while (!gravity)
        {
            transform.localPosition = position;
            yield return null;
        }
    }
}
