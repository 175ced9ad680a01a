using DG.Tweening;
using UnityEngine;

/// <summary>
/// Scales its object to scale in half a second.
/// </summary>
public class ScaleChange : MonoBehaviour
{
    public Vector3 scale = Vector3.one;

    public void Change()
    {
        transform.DOScale(scale, 0.5f);
    }
}
