using UnityEngine.UI;

/// <summary>
/// On-screen counter for a resource, made of an image, a TextMeshPro label and a Scaler.
/// </summary>
public class ResourceItem
{
    private Image image;
    private TMPro.TextMeshProUGUI text;
    private Scaler scaler;

    internal ResourceItem(Image image, TMPro.TextMeshProUGUI text, Scaler scaler)
    {
        this.image = image;
        this.text = text;
        this.scaler = scaler;
    }

    internal UnityEngine.Vector3 Position => image.transform.position;

    internal UnityEngine.Vector2 Size => image.rectTransform.sizeDelta;


    public void Show() { image.gameObject.SetActive(true); }

    public void Hide() { image.gameObject.SetActive(false); }

    /// <summary>
    /// A new amount is shown with a pop.
    /// </summary>
    public void SetText(string text)
    {
        if (this.text.text == text)
            return;
        this.text.text = text;
        Scale();
    }

    /// <summary>
    /// A copy of the scaler's object pops up at full size and shrinks away.
    /// </summary>
    public void Scale()
    {
        Scaler pop = UnityEngine.Object.Instantiate(scaler, scaler.transform.parent);
        pop.gameObject.SetActive(true);
        pop.Rebuild();
    }
}
