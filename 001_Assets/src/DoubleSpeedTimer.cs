using System;
using Analytics;
using Newtonsoft.Json.Linq;
using UnityEngine;
using TMPro;

/// <summary>
/// Label that shows the double-speed time string sent by the server scheduler while the object is
/// active.
/// </summary>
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
		ServerTimeScheduler serverTimeScheduler = EcoSingletone.serverTimeScheduler;
		serverTimeScheduler.OnTimeCallback = (OnTime0)Delegate.Combine(serverTimeScheduler.OnTimeCallback, new OnTime0(OnTime));
		ServerTimeScheduler serverTimeScheduler2 = EcoSingletone.serverTimeScheduler;
		// The activate and end subscriptions are added on each enable but never removed, because
		// OnDisable removes only OnTimeCallback.
		serverTimeScheduler2.OnTimerActivateDoubleSpeed = (OnTime2)Delegate.Combine(serverTimeScheduler2.OnTimerActivateDoubleSpeed, new OnTime2(OnTime));
		ServerTimeScheduler serverTimeScheduler3 = EcoSingletone.serverTimeScheduler;
		serverTimeScheduler3.OnTimerEndDoubleSpeed = (OnTime2)Delegate.Combine(serverTimeScheduler3.OnTimerEndDoubleSpeed, new OnTime2(OnTime));
	}
	private void OnDisable()
	{
		ServerTimeScheduler serverTimeScheduler = EcoSingletone.serverTimeScheduler;
		serverTimeScheduler.OnTimeCallback = (OnTime0)Delegate.Remove(serverTimeScheduler.OnTimeCallback, new OnTime0(OnTime));
	}
	/// <summary>
	/// Shares one handler with the OnTime0 and OnTime2 delegate types, so both pass only a time
	/// string.
	/// </summary>
	private void OnTime(string time)
	{
		timer.text = time;
	}
}
