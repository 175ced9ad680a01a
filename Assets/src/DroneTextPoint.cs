/*
 * Writes a value followed by a sprite tag into a label. Each enable also starts a coroutine that
 * sends one analytics event, waits frame by frame for internet reachability, and then sends a
 * second event.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class DroneTextPoint : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI text;

	private void OnEnable()
	{
		StartCoroutine(RequestOfflineIncome());
	}

	public void Setup(double value, int sprite = 0, string asset = "coin_icon")
	{
		// A nonzero sprite argument loads from "UI/" and zero loads from "Icons/"; the defaults
		// give "Icons/coin_icon".
		string asset2 = ((sprite != 0) ? "UI/" : "Icons/") + asset;
		string text = value.ToKMB();
		asset2 = Resources.Load<Sprite>(asset2).name;
		this.text.text = string.Format("{0}   <sprite name=\"{1}\">", text, asset2);
	}

	private IEnumerator RequestOfflineIncome()
	{
		Analytics.SendEvent("offline_income_request");
		// Waits a frame at a time until a connection exists.
		while (Application.internetReachability == NetworkReachability.NotReachable)
		{
			yield return null;
		}
		Analytics.SendEvent("offline_income_requested");
		yield return null;
	}
}
