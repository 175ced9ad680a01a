using DG.Tweening;
using UnityEngine;

public class TasksAlert : MonoBehaviour
{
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

    private void OnEnable()
    {
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    private void StartLooping()
    {
    }

    private void StopTween()
    {
    }
}
