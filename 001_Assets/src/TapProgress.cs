using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tap progress bar with a separate timer fill and countdown text.
/// </summary>
public class TapProgress : MonoBehaviour
{
    [SerializeField] Image fill;
    [SerializeField] Image timerFill;
    [SerializeField] TextMeshProUGUI timer;
    
    /// <summary>
    /// Width of the bar at full progress, used to scale the fill.
    /// </summary>
    private float fullWidth;
    private RectTransform rectTransform;
    private bool isPaused = false;
    private Coroutine timerCoroutine;

    /// <summary>
    /// Public so other code can read how long the current timer has run.
    /// </summary>
    public float ellapsedTime = 0f;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    public void SetProgress(float progress)
    {
    }

    private void SetTimerProgress(float progress)
    {
    }

    /// <summary>
    /// Starts the countdown for the given length after the given delay.
    /// </summary>
    public void Show(float time, float delay)
    {
    }

    IEnumerator StartTimer(float fullTime, float delay)
    {
        yield break;
    }

    public void Hide()
    {
    }
}
