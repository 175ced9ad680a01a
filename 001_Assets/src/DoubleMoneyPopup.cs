using System;

using Analytics;

using Newtonsoft.Json.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TMPro;
using UnityEngine.Purchasing;

/// <summary>
/// Popup for the double-money permanent bonus: shows its revenue bonus, free time and maximum time,
/// a progress bar, and reports to the Show caller when it is disabled.
/// </summary>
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
		ServerTimeScheduler serverTimeScheduler = EcoSingletone.serverTimeScheduler;
		// Adds UpdateTime to three scheduler events; OnDisable removes only the OnTimeCallback
		// one.
		serverTimeScheduler.OnTimeCallback = (OnTime0)Delegate.Combine(serverTimeScheduler.OnTimeCallback, new OnTime0(UpdateTime));
		ServerTimeScheduler serverTimeScheduler2 = EcoSingletone.serverTimeScheduler;
		serverTimeScheduler2.OnTimerActivateDoubleMoney = (OnTime1)Delegate.Combine(serverTimeScheduler2.OnTimerActivateDoubleMoney, new OnTime1(UpdateTime));
		ServerTimeScheduler serverTimeScheduler3 = EcoSingletone.serverTimeScheduler;
		serverTimeScheduler3.OnTimerEndDoubleMoney = (OnTime1)Delegate.Combine(serverTimeScheduler3.OnTimerEndDoubleMoney, new OnTime1(UpdateTime));
		button.gameObject.SetActive(true);
	}
	private void UpdateTime(float progress, string time)
	{
		PermanentBonus permanentBonus = ((Player3)EcoSingletone.player).permanentBonus.Get(PermanentBonus.Type.DoubleMoney);
		// startFill is the part of maxFill already spent on cooldown; with maxFill 300, cooldown
		// 60 and config cooldown 240 it is 300 - 75 = 225. A config cooldown of 0 divides by zero.
		startFill = maxFill - maxFill * (float)permanentBonus.cooldown / (float)((ConfigItem)permanentBonus).cooldown;
		// The bar keeps 40 units when progress is 0 and fills the full width at 1; with width 540
		// and progress 0.5 it is 540 - 500 * 0.5 = 290.
		fill.rectTransform.sizeDelta = new Vector2(rectTransform.rect.size.x - (rectTransform.rect.size.x - 40f) * (1f - progress), rectTransform.rect.size.y);
		timeText.text = time;
	}

	private void OnDisable()
	{
		ServerTimeScheduler serverTimeScheduler = EcoSingletone.serverTimeScheduler;
		serverTimeScheduler.OnTimeCallback = (OnTime0)Delegate.Remove(serverTimeScheduler.OnTimeCallback, new OnTime0(UpdateTime));
		button.gameObject.SetActive(false);
		// The close callback fires on every disable, whether from Hide or from a parent being
		// deactivated.
		closed?.Invoke();
	}

	public void Show(Action closed)
	{
		this.closed = closed;
		PermanentBonus permanentBonus = ((Player3)EcoSingletone.player).permanentBonus.Get(PermanentBonus.Type.DoubleMoney);
		string tagName = permanentBonus.tagName;
		string description = ((ConfigItem)permanentBonus).description;
		// The remote config is applied before the multiplier, type and free time are read below.
		permanentBonus.SetConfig(RemoteFilesSingletone.Inst.Get(tagName, description));
		// The percentage is shown as (2 - multiplier) * 100, so a multiplier of 1.5 displays "+
		// 50%".
		double num = (2.0 - ((ConfigItem)permanentBonus).multiplier) * 100.0;
		SetDoubleMoneyTalkText(((ConfigItem)permanentBonus).type);
		text.text = LocalizationManager.SimpleFormat(LocalizationManager.Get("DoubleMoneyPopup_Text"), (object)permanentBonus.freeTime);
		// maxFill must be read before UpdateTime uses it, which can happen once the object is
		// enabled.
		maxFill = fill.rectTransform.sizeDelta.x;
		doubleRevenueText.text = "+ " + ValueConvertation.ToString(num) + "%";
		maxTimeText.text = ValueConvertation.ToString(TimeSpan.FromSeconds(EcoSingletone.Shop.GetPermanentBonusMaxTime((ConfigItem)permanentBonus)));
		gameObject.SetActive(true);
		// OnEnable is called by hand after SetActive, which may already have run it, so the
		// handlers can be added twice.
		OnEnable();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
	private void Activate()
	{
		PermanentBonus permanentBonus = ((Player3)EcoSingletone.player).permanentBonus.Get(PermanentBonus.Type.DoubleMoney);
		// A bonus with a cost of zero or less is applied at once and the popup closes.
		if (((ConfigItem)permanentBonus).cost.amount <= 0.0)
		{
			PermanentBonusShopPanel.ApplyBonus(((ConfigItem)permanentBonus).type, this);
			Hide();
			return;
		}
		ConfigCost cost = ((ConfigItem)permanentBonus).cost;
		((Currencies)EcoSingletone.world.currencies).Get(cost.currency);
		double num = EcoSingletone.Shop.GetPermanentBonusCost((ConfigItem)permanentBonus) - ((Player3)EcoSingletone.player).bank.Get(Currency.Money);
		PriceUtils.GetPrice(num);
	}
	public void SetDoubleMoneyTalkText(int type)
	{
		string st = "";
		if (type == 0)
		{
			// Only type 0 chooses a key; for other types st stays empty and the key is just the
			// random number.
			st = ((!(((Player3)EcoSingletone.player).vip >= 10)) ? "DoubleMoneyPopupTalk_Nonvip_1" : "DoubleMoneyPopupTalk_Vip_1");
		}
		// Random.Range with ints excludes the upper bound, so the key suffix is 1 or 2.
		int num = UnityEngine.Random.Range(1, 3);
		talkText.font = NonLocalizedTextList.Instance.GreatFont;
		talkText.text = LocalizationManager.Get(st + num);
	}
	public void Localize()
	{
	}
	#endregion
}
