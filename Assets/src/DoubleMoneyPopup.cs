/*
 * Popup that offers the double money bonus and shows its progress. Show stores a close callback,
 * fills the texts from GameRoot.Instance.doubleMoney and then activates the object. While enabled,
 * each OnTime tick resizes the fill bar and writes the remaining time. The activate button hands
 * off to SideButtons and hides the popup. Any deactivation, by the close button or otherwise,
 * unsubscribes from the timer and invokes the stored callback.
 */
using System;

using Newtonsoft.Json.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TMPro;
using UnityEngine.Purchasing;

public class DoubleMoneyPopup : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI timeText;
	[SerializeField] private Button button;
	[SerializeField] private TextMeshProUGUI text;
	[SerializeField] private Image fill;
	[SerializeField] private Button close;
	[SerializeField] private TextMeshProUGUI talkText;
	[SerializeField] private TextMeshProUGUI doubleRevenueText;
	[SerializeField] private TextMeshProUGUI maxTimeText;
	[SerializeField] private TextMeshProUGUI buttonText;
	private float maxFill;
	private float startFill;
	private RectTransform rectTransform;
	private Action closed;

	#region Mono Methods

	private void Awake()
	{
		button.onClick.AddListener(Activate);
		close.onClick.AddListener(Hide);
		rectTransform = transform.GetComponent<RectTransform>();
	}

	private void Start()
	{
		Localize();
	}

	private void OnEnable()
	{
		GameRoot.Instance.doubleMoney.OnTime += UpdateTime;
		button.gameObject.SetActive(true);
	}
	private void UpdateTime(float progress, string time)
	{
		// The bar width grows linearly from 40 at progress 0 to the full popup width at progress
		// 1. With a popup 600 wide and progress 0.5, the width is 600 - 560 * 0.5 = 320. The
		// height always matches the popup.
		fill.rectTransform.sizeDelta = new Vector2(rectTransform.rect.size.x - (rectTransform.rect.size.x - 40f) * (1f - progress), rectTransform.rect.size.y);
		timeText.text = time;
	}

	private void OnDisable()
	{
		GameRoot.Instance.doubleMoney.OnTime -= UpdateTime;
		button.gameObject.SetActive(false);
		// This runs on every deactivation, so the caller hears about the close whichever path hid
		// the popup.
		closed?.Invoke();
	}

	public void Show(Action closed)
	{
		this.closed = closed;
		DoubleMoneyFeature doubleMoney = GameRoot.Instance.doubleMoney;
		// The percentage is the income added, so a multiplier of 2 displays "+ 100%".
		double percent = (doubleMoney.multiplier - 1.0) * 100.0;
		SetDoubleMoneyTalkText(RemoteConfig.GetDoubleMoneyTalk());
		// The format argument is the maximum time in hours; for example, 7200 seconds gives 2.
		text.text = string.Format(Localization.instance["DoubleMoneyPopup_Text"], TimeSpan.FromSeconds(doubleMoney.MaxTime).TotalHours);
		maxFill = fill.rectTransform.sizeDelta.x;
		doubleRevenueText.text = "+ " + percent.ToKMB() + "%";
		maxTimeText.text = TimeSpan.FromSeconds(doubleMoney.MaxTime).ToString(@"h\:mm\:ss");
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
	private void Activate()
	{
		// The bonus is paid for with a rewarded ad, and the popup closes.
		SideButtons.Instance.ActivateDoubleMoney();
		Hide();
	}
	public void SetDoubleMoneyTalkText(int type)
	{
		string keyPrefix = "";
		if (type == 0)
		{
			// Only type 0 chooses a key; for other types keyPrefix stays empty and the key is just the
			// random number.
			keyPrefix = ((!GameController.Instance.settings.noAdsBought) ? "DoubleMoneyPopupTalk_Nonvip_1" : "DoubleMoneyPopupTalk_Vip_1");
		}
		// The integer overload of Random.Range excludes the upper bound, so the suffix is 1 or 2.
		int suffix = UnityEngine.Random.Range(1, 3);
		talkText.text = Localization.instance[keyPrefix + suffix];
	}
	public void Localize()
	{
		buttonText.text = Localization.instance["DoubleMoneyPopup_Button"];
	}
	#endregion
}
