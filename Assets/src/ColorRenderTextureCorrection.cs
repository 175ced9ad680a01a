using UnityEngine;

/// <summary>
/// The colour correction of the character render texture (a scene component; nothing of it is called).
/// </summary>
public class ColorRenderTextureCorrection : MonoBehaviour
{
}
