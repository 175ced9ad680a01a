using DG.Tweening;
using UnityEngine;

/// <summary>
/// Collects the floors' golden fills during a bonus scene.
/// </summary>
public class FloorsCollider : MonoBehaviour
{
    public Transform GoldenBack;
    public Tween goldenBackTween;
}
