using UnityEngine.UI;

/// <summary>
/// On-screen counter for a resource, made of an image, a TextMeshPro label and a Scaler.
/// </summary>
public class ResourceItem
{
    private Image image;
    private TMPro.TextMeshProUGUI text;
    private Scaler scaler;

    internal UnityEngine.Vector3 Position => default;

    internal UnityEngine.Vector2 Size => default;


    public void Show() { }

    public void Hide() { }

    public void SetText(string text) { }

    public void Scal() { }
}
