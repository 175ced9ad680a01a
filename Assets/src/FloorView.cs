using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A floor's label on the screen, with its golden fill.
/// </summary>
public class FloorView : MonoBehaviour
{
    public GoldenBack GoldenBack;
    public Image Image;
}
