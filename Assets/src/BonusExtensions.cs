using UnityEngine;

/// <summary>
/// The transform and vector helpers of the bonus scenes.
/// </summary>
public static class BonusExtensions
{
    /// <summary>
    /// Mirrors the transform along x (or back).
    /// </summary>
    public static void Reverse(this Transform transform, bool mirrored)
    {
        Vector3 scale = transform.localScale;
        scale.x = mirrored ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
        transform.localScale = scale;
    }

    public static Vector3 Multiply(this Vector3 vector, float factor) => vector * factor;

    public static Quaternion multiplyQuaternion(this Quaternion rotation, Quaternion other) => rotation * other;
}
