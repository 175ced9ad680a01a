using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speed-boost button that slides between shown and hidden X positions and counts down while
/// disabled.
/// </summary>
public class SpeedButton : MonoBehaviour
{
	[SerializeField] GameObject flame;
	[SerializeField] Image buttonBackground;
	[SerializeField] Image xx;
	[SerializeField] TextMeshProUGUI timer;
	PulseButton pulseXx;
	Button button;
	/// <summary>
	/// Kept so a running countdown can be stopped or restarted.
	/// </summary>
	Coroutine timerCoroutine;
	/// <summary>
	/// While true, the countdown holds its remaining time.
	/// </summary>
	bool isPaused = false;

	private RectTransform rectTransform;
	private float showX;
	private float hidedX;

	private void Awake() 
	{
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// Takes the click action the button will run.
	/// </summary>
	internal void Init(UnityEngine.Events.UnityAction p)
	{
	}

	internal void Show()
	{
	}
	
	public void Hide()
	{
	}
	
	/// <summary>
	/// Disables the button until the given time has counted down.
	/// </summary>
	internal void DisableAndSetTimer(float time)
	{
	}

	IEnumerator StartTimer(float time)
	{
        yield break;
	}

	internal void PauseTimer()
	{
	}

	internal void ResumeTimer()
	{
	}
}
