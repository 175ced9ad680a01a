using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup with a title, a description and a skip button, opened with a short scale-in.
/// </summary>
public class PopupPromo : MonoBehaviour
{
    public Button SkipButton;
    public TextMeshProUGUI NamePromo;
    public TextMeshProUGUI DescriptionPromo;
    public TextMeshProUGUI SkipText;
    public bool canBeClosedByBackButton;

    public void Open()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(1f, 0.3f);
    }
}
