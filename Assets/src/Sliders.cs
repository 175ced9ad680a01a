/*
 * Ties two sliders to the time and taps fields of the scene's TapChallenge and writes each value
 * into a label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Sliders : MonoBehaviour
{
    [SerializeField] private Slider time;
    [SerializeField] private Slider taps;
    [SerializeField] private TextMeshProUGUI timeText;
    [SerializeField] private TextMeshProUGUI tapsText;

    /// <summary>
    /// The time slider sets the tap challenge's time and the taps slider the taps it needs.
    /// </summary>
    private void Start()
    {
        // The values are set before any listener is added, so nothing fires yet. The handlers are
        // then called by hand to write the labels, and they also write back the value after the
        // slider has clamped it to its range.
        TapChallenge challenge = FindObjectOfType<TapChallenge>();
        time.value = challenge.time;
        taps.value = challenge.taps;
        time.onValueChanged.AddListener(TimeChanged);
        taps.onValueChanged.AddListener(TapsChanged);
        TimeChanged(time.value);
        TapsChanged(taps.value);
    }

    private void TimeChanged(float value)
    {
        FindObjectOfType<TapChallenge>().time = value;
        timeText.text = value.ToString("0.#") + " s";
    }

    private void TapsChanged(float value)
    {
        // The cast truncates, so a value of 4.9 becomes 4 taps.
        FindObjectOfType<TapChallenge>().taps = (int)value;
        tapsText.text = (int)value + " taps";
    }
}
