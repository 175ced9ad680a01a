using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds the time and taps sliders with their TextMeshPro labels.
/// </summary>
public class Sliders : MonoBehaviour
{
    [SerializeField] private Slider time;
    [SerializeField] private Slider taps;
    [SerializeField] private TextMeshProUGUI timeText;
    [SerializeField] private TextMeshProUGUI tapsText;

    private void Start()
    {

    }

    private void SaturationChanged(float value)
    {
        
    }

    private void GammaChanged(float value)
    {

    }
}
