/*
 * Shows the double money timer on a button and runs the callback given to Init when the button is
 * clicked. While the button is enabled, each doubleMoney OnTime tick writes the time string into
 * the label. When progress reaches 1, the button hides itself. Localize puts "x2" back only while
 * progress is 0.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class DoubleMoneyButton : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI timer;
	private Button button;
	private Action click;

	private void Awake()
	{
		button = GetComponent<Button>();
		button.onClick.AddListener(OnClick);
	}
	private void Start()
	{
		Localize();
	}

	/// <summary>
	/// Until Init runs, or after it is given null, clicks do nothing, because OnClick checks for a
	/// callback first.
	/// </summary>
	internal void Init(Action onClick)
	{
		click = onClick;
	}
	private void OnClick()
	{
		if(click != null)
        {
			click();
        }
	}

	/// <summary>
	/// Follows the double money timer while the button is active.
	/// </summary>
	private void OnEnable()
	{
		GameRoot.Instance.doubleMoney.OnTime += OnTime;
	}

	private void OnTime(float progress, string time)
	{
		timer.text = time;
		Debug.LogError("OnTime DoubleMoneyButtton: " + timer.text + " sec");
		// A progress of exactly 1 marks the end of the timer, so the label is reset before the
		// object is deactivated.
		if (progress == 1f)
		{
			Localize();
			Hide();
		}
	}

	private void OnDisable()
	{
		GameRoot.Instance.doubleMoney.OnTime -= OnTime;
	}

	internal void Show()
	{
		gameObject.SetActive(true);
		Invoke("Localize", 0.2f);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Localize()
	{
		if (GameRoot.Instance.doubleMoney.GetProgress() == 0f)
			timer.text = "x2";
	}
}
