using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TournamentButton : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector, including the button's own RectTransform.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI timer;
    
    [SerializeField]
    private RectTransform rays;
    
    [SerializeField]
    private Button button;

    [SerializeField]
    private RectTransform rectTransform;
    
    /// <summary>
    /// Horizontal positions for the slide, kept as fields so Show and Hide can use them.
    /// </summary>
    private float showX;
    private float hidedX;
    /// <summary>
    /// Kept as a field so the spin tween can be reached after it starts.
    /// </summary>
    private Tween spinTween;
    private void Awake()
    {
    }

    internal void Init(UnityAction p)
    {
    }

    internal void Show()
    {
    }

    public void Hide()
    {
    }

    private void OnEnable()
    {
    }

    private void OnTime(string time)
    {
    }

    private void OnDisable()
    {
    }
}
