/*
 * Shows a toast whose text is refreshed from Localization on every enable, plays the mission sound
 * and hides itself via a delayed call.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MissionCompletedToast : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;
    
    [SerializeField]
    private Image icon;
    
    [SerializeField]
    private CanvasGroup canvasGroup;

    private RectTransform rectTransform;
    
    private Tween tween;
    private void Awake()
    {
        rectTransform = transform as RectTransform;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Shows for two seconds.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        // Killing the earlier delayed call lets a repeated Show restart the two-second timer, so
        // an older call cannot hide the toast early.
        tween?.Kill();
        tween = DOVirtual.DelayedCall(2f, Hide);
        Controller.sound.PlayMissionCompleted();
    }

    public void Hide()
    {
        // Kills the pending delayed call so it cannot fire after a manual Hide.
        tween?.Kill();
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        Localize();
    }

    public void Localize()
    {
        text.text = Localization.instance["mission_completed"];
    }
}
