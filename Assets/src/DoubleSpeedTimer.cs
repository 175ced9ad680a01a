/*
 * Mirrors the doubleSpeed timer string into a label. It subscribes to OnTime only while the object
 * is active, so Show and Hide also start and stop the updates.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using TMPro;

public class DoubleSpeedTimer : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI timer;
	private int lastTimeStringLength;
	public void Show()
	{
		gameObject.SetActive(true);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	private void OnEnable()
	{
		GameRoot.Instance.doubleSpeed.OnTime += OnTime;
	}
	private void OnDisable()
	{
		GameRoot.Instance.doubleSpeed.OnTime -= OnTime;
	}
	private void OnTime(string time)
	{
		timer.text = time;
	}
}
