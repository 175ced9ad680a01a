/*
 * A bar and a countdown. SetProgress sets the fill width as a share of the width captured in
 * Awake. Show runs a timer that, after a delay, drains a radial fill and counts whole seconds
 * down. Enabling resets both displays to their start.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TapProgress : MonoBehaviour
{
    [SerializeField] Image fill;
    [SerializeField] Image timerFill;
    [SerializeField] TextMeshProUGUI timer;
    
    private float fullWidth;
    private RectTransform rectTransform;
    private bool isPaused = false;
    private Coroutine timerCoroutine;

    public float ellapsedTime = 0f;

    private void Awake()
    {
        rectTransform = transform as RectTransform;
        fullWidth = fill.rectTransform.sizeDelta.x;
    }

    private void OnEnable()
    {
        SetProgress(0f);
        SetTimerProgress(0f);
    }

    public void SetProgress(float progress)
    {
        // Progress is clamped to 0 to 1; with 0.25 and a full width of 200, the fill is 50 wide.
        fill.rectTransform.sizeDelta = new Vector2(fullWidth * Mathf.Clamp01(progress), fill.rectTransform.sizeDelta.y);
    }

    private void SetTimerProgress(float progress)
    {
        // Inverted so that the radial fill empties as time passes.
        timerFill.fillAmount = 1f - progress;
    }

    public void Show(float time, float delay)
    {
        gameObject.SetActive(true);
        ellapsedTime = 0f;
        if (timerCoroutine != null)
            StopCoroutine(timerCoroutine);
        timerCoroutine = StartCoroutine(StartTimer(time, delay));
    }

    IEnumerator StartTimer(float fullTime, float delay)
    {
        // The full time stays on the label while the delay runs.
        timer.text = System.Math.Ceiling(fullTime).ToString();
        yield return new WaitForSeconds(delay);
        while (ellapsedTime < fullTime)
        {
            yield return null;
            if (!isPaused)
                ellapsedTime += Time.deltaTime;
            SetTimerProgress(ellapsedTime / fullTime);
            // Clamped at zero, so overshooting the last frame shows 0 rather than a negative
            // value.
            timer.text = System.Math.Ceiling(System.Math.Max(0f, fullTime - ellapsedTime)).ToString();
        }
    }

    public void Hide()
    {
        if (timerCoroutine != null)
            StopCoroutine(timerCoroutine);
        gameObject.SetActive(false);
    }
}
