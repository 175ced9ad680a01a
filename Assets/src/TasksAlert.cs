/*
 * Pulses its own RectTransform between its current scale and 1.2 in an endless yoyo while enabled;
 * Hide kills the loop before deactivating.
 */
using DG.Tweening;
using UnityEngine;

public class TasksAlert : MonoBehaviour
{
    private RectTransform rectTransform;
    private Tween tween;
    private void Awake()
    {
        rectTransform = transform as RectTransform;
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
        StartLooping();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        StopTween();
        gameObject.SetActive(false);
    }

    private void StartLooping()
    {
        StopTween();
        // A loop count of -1 repeats forever, and yoyo plays each half-second scale-up backwards,
        // so one full pulse takes a second.
        tween = rectTransform.DOScale(1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    private void StopTween()
    {
        tween?.Kill();
        tween = null;
    }
}
