/*
 * The side button for the speed boost. It slides in and out along x by its own width. While a
 * boost runs, it is locked, shows a flame and counts the seconds down. DisableAndSetTimer restarts
 * the countdown, and PauseTimer and ResumeTimer freeze it without stopping it.
 */
using System.Collections;
using TMPro;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpeedButton : MonoBehaviour
{
	[SerializeField] GameObject flame;
	[SerializeField] Image buttonBackground;
	[SerializeField] Image xx;
	[SerializeField] TextMeshProUGUI timer;
	PulseButton pulseXx;
	Button button;
	Coroutine timerCoroutine;
	bool isPaused = false;

	private RectTransform rectTransform;
	private float showX;
	private float hidedX;

	private void Awake() 
	{
		button = GetComponent<Button>();
		pulseXx = xx.GetComponent<PulseButton>();
		rectTransform = transform as RectTransform;
		showX = rectTransform.anchoredPosition.x;
		// The hidden spot is one width to the left. With a shown x of 0 and a width of 120, it
		// hides at -120.
		hidedX = showX - rectTransform.sizeDelta.x;
	}

	private void OnEnable()
	{
		// The flame and timer are shown only while a countdown coroutine is still referenced.
		flame.SetActive(timerCoroutine != null);
		timer.gameObject.SetActive(timerCoroutine != null);
	}

	internal void Init(UnityEngine.Events.UnityAction onClick)
	{
		button.onClick.AddListener(onClick);
	}

	internal void Show()
	{
		gameObject.SetActive(true);
		// Kills the running slide; otherwise a pending Hide would still deactivate the button when
		// its tween completes.
		DOTween.Kill(rectTransform);
		rectTransform.DOAnchorPosX(showX, 0.3f);
	}
	
	public void Hide()
	{
		DOTween.Kill(rectTransform);
		rectTransform.DOAnchorPosX(hidedX, 0.3f).OnComplete(() => gameObject.SetActive(false));
	}
	
	internal void DisableAndSetTimer(float time)
	{
		button.interactable = false;
		pulseXx.enabled = false;
		flame.SetActive(true);
		timer.gameObject.SetActive(true);
		if (timerCoroutine != null)
			StopCoroutine(timerCoroutine);
		timerCoroutine = StartCoroutine(StartTimer(time));
	}

	IEnumerator StartTimer(float time)
	{
		while (time > 0f)
		{
			if (!isPaused)
			{
				time -= Time.deltaTime;
				// The remaining time is rounded up, so 2.3 seconds shows "3".
				timer.text = Mathf.CeilToInt(time).ToString();
			}
			yield return null;
		}
		timerCoroutine = null;
		flame.SetActive(false);
		timer.gameObject.SetActive(false);
		pulseXx.enabled = true;
		button.interactable = true;
	}

	internal void PauseTimer()
	{
		isPaused = true;
	}

	internal void ResumeTimer()
	{
		isPaused = false;
	}
}
