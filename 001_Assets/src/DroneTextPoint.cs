using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Income label for a drone; each enable also starts an offline-income analytics request.
/// </summary>
public class DroneTextPoint : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI text;

	private void OnEnable()
	{
		StartCoroutine(Start1());
	}

	public void Setup(double value, int sprite = 0, string asset = "coin_icon")
	{
		// A nonzero sprite loads from "UI/", otherwise from "Icons/".
		string asset2 = ((sprite != 0) ? "UI/" : "Icons/") + asset;
		string text = CurrencyTextHelper.ShortCurrency(ValueConvertation.ToString(value), int.MinValue);
		asset2 = SpriteNamesLoader.InlineAssetName(Resources.Load<Sprite>(asset2));
		this.text.text = string.Format("{0}   <sprite name=\"{1}\">", text, asset2);
	}

	private IEnumerator Start1()
	{
		GameBridgeAnalytics.Instance.OfflineIncomeRequest();
		// Waits a frame at a time until a connection or Firebase link exists and the events config
		// has loaded.
		while ((!InternetConnection.Instance.isConnectionExist && !GameConfigurationManager.Instance.connectionFirebase) || RemoteFilesSingletone.Inst.fireBaseEventsConfig == null)
		{
			yield return null;
		}
		GameBridgeAnalytics.Instance.OfflineIncomeRequested();
		yield return null;
	}
}
