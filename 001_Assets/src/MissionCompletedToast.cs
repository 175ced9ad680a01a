using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MissionCompletedToast : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector. Nothing in this class creates these references.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI text;
    
    [SerializeField]
    private Image icon;
    
    [SerializeField]
    private CanvasGroup canvasGroup;

    private RectTransform rectTransform;
    
    /// <summary>
    /// A single field, so it holds at most one tween reference at a time.
    /// </summary>
    private Tween tween;
    private void Awake()
    {
    }

    private void Start()
    {
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    private void OnEnable()
    {
    }

    public void Localize()
    {
    }
}
