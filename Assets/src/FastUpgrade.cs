/*
 * Fast upgrade panel for one floor type. UpdateItem stores the type, a multiplier and an ad flag
 * and marks the view dirty. LateUpdate later rebuilds the icon, texts, colors and money icon
 * position from the next upgrade config. A click or hold on the button upgrades that type and
 * lights the scene.
 */
using DG.Tweening;
using System.Globalization;
using System.Text;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Purchasing;
public class FastUpgrade : MonoBehaviour
{
	[SerializeField] private Button fastUpgrade;
	[SerializeField]
	private TextMeshProUGUI fastUpgradeTitle;
	[SerializeField]
	private TextMeshProUGUI fastUpgradeProfits;
	[SerializeField]
	private TextMeshProUGUI fastUpgradeMoney;
	[SerializeField]
	private Image fastUpgradeIcon;
	[SerializeField]
	private TextMeshProUGUI fastUpgradeLevel;
	[SerializeField]
	private Sprite[] upgradeButtonSprites;
	[SerializeField]
	private Image profitsIcon;
	[SerializeField]
	private GameObject moneyIcon;
	private Scaler[] upgradeScalers;
	[SerializeField]
	[ColorUsage(true, true)]
	private Color[] colors;
	private TextMeshProUGUI textOnButton;
	private ClickAndHold hold;
	private TypeFloor min;
	private double pointsMultiplier;
	private bool ugradeInvalidate;
	private bool isAd;
	private StringBuilder sb;
	public GameObject button => fastUpgrade.gameObject;

	private void Awake()
	{
		hold = fastUpgrade.GetComponent<ClickAndHold>();
		// A click, and a hold every 0.33 s, upgrades the type UpdateItem set.
		hold.onHold.AddListener(Clicked);
		fastUpgrade.onClick.AddListener(Clicked);
		upgradeScalers = base.transform.GetComponentsInChildren<Scaler>(true);
		textOnButton = fastUpgrade.GetComponentInChildren<TextMeshProUGUI>();
		sb = new StringBuilder("  ");
	}

	private void Start()
	{
		fastUpgradeTitle.text = Localization.instance["main_Fast_Upgrade_Title"];
		textOnButton.color = new Color32(254, 254, 254, byte.MaxValue);
	}

	public void Clicked()
	{
		// The level is compared before and after Upgrade, so nothing lights up when the upgrade
		// did not go through. Reaching the max level evolves the light instead: at level 9 with a
		// max of 10, 9 + 1 >= 10.
		int level = EcoSingletone.world.upgrades.Get(min);
		EcoSingletone.world.upgrades.Upgrade(min);
		if (EcoSingletone.world.upgrades.Get(min) == level)
			return;
		if (level + 1 >= EcoSingletone.world.upgrades.maxUpgradeLevel(min))
			Controller.light.EvolveLight();
		else
			Controller.light.LightOn();
	}

	public void UpdateItem(TypeFloor min, double pointsMultiplier, bool isAd)
	{
		this.min = min;
		this.isAd = isAd;
		this.pointsMultiplier = pointsMultiplier;
		ugradeInvalidate = true;
	}

	private void LateUpdate()
	{
		// LateUpdate runs only while the object is active, so a rebuild happens only on frames
		// divisible by 60. With isAd set, the rebuild also needs the dirty flag from UpdateItem;
		// without it, the panel refreshes every 60 frames.
		if ((!ugradeInvalidate && isAd) || (base.gameObject.activeInHierarchy && Time.frameCount % 60 != 0))
		{
			return;
		}
		ugradeInvalidate = false;
		// Upgrade levels are kept per floor type.
		TypeFloor min = this.min;
		int level = EcoSingletone.world.upgrades.Get(min);
		ConfigUpgrade configUpgrade = EcoSingletone.world.upgrades.Get(min, level + 1);
		string buttonText = "";
		string profitsText = "";
		Color color = default(Color);
		Sprite sprite = null;
		string asset;
		string simpleFormat;
		if (configUpgrade is ConfigUpgradeByMinimum byMinimum)
		{
			// The shown time is time divided by speedup, capped at 60 times time; time 120 and
			// speedup 4 give 30. A shown time of zero or below switches to the upgrade-building
			// text, and positive values under 1 display as 1.
			double spedUpTime = byMinimum.time / byMinimum.speedup;
			double maxTime = byMinimum.time * 60.0;
			double shownTime = Math.Min(maxTime, spedUpTime);
			asset = "Icons/CardsMachine/ic_machine_10";
			sprite = Resources.Load<Sprite>(asset);
			fastUpgrade.gameObject.GetComponent<Image>().sprite = upgradeButtonSprites[0];
			color = colors[0];
			fastUpgradeMoney.transform.parent.gameObject.SetActive(false);
			buttonText = ((!(shownTime > 0.0)) ? (Localization.instance["AutomateUpgrade_UpgradeBuilding"] + "\n" + Localization.instance["AutomateUpgrade_UpgradeBuilding2"]) : Math.Max((float)shownTime, 1f).ToString("0") + Localization.instance.S_SMALL);
			simpleFormat = string.Format(Localization.instance["Fast_Upgrade_BoostIncomeBy"], pointsMultiplier.ToKMB());
			profitsText = simpleFormat;
		}
		else
		{
			double cost = EcoSingletone.Shop.GetCost(configUpgrade);
			fastUpgradeMoney.transform.parent.gameObject.SetActive(true);
			// Ratio of the next level's drop chance multiplier to the current one's. A ratio of
			// 0.95 or more shows the drop boost text instead of the number.
			double remainToTime = configUpgrade.fastupChanceMultiplier / EcoSingletone.world.upgrades.Get(min, level).fastupChanceMultiplier;
			// For type 7 the index is 7 % 5 * 2 + 7 % 2 + 1 = 4 + 1 + 1 = 6, which loads
			// "UI/floor_6".
			asset = "UI/floor_" + ((int)this.min % 5 * 2 + (int)min % 2 + 1);
			sprite = Resources.Load<Sprite>(asset);
			fastUpgrade.gameObject.GetComponent<Image>().sprite = upgradeButtonSprites[1];
			color = colors[1];
			buttonText = ((remainToTime >= 0.95) ? (Localization.instance["AutomateUpgrade_DropBoost"] + "\n" + Localization.instance["AutomateUpgrade_DropBoost2"]) : remainToTime.ToKMB(true));
			simpleFormat = string.Format(Localization.instance["Fast_Upgrade_BoostDropChanceBy"], configUpgrade.fastupChanceMultiplier.ToKMB(true));
			profitsText = simpleFormat + " " + string.Format(Localization.instance["Fast_Upgrade_BoostResourseBy"], configUpgrade.fastupResourseMultiplier.ToKMB(true));
			// The max level text takes priority over the free text, and both replace the boost
			// text.
			if (level >= EcoSingletone.world.upgrades.maxUpgradeLevel(this.min))
			{
				profitsText = Localization.instance["main_Fast_Upgrade_Max_Level"];
			}
			else if (cost == 0.0)
			{
				profitsText = Localization.instance["main_Fast_Upgrade_Free_Upgrade"];
			}
			fastUpgradeMoney.text = cost.ToKMB();
		}
		fastUpgradeIcon.sprite = sprite;
		fastUpgradeIcon.SetNativeSize();
		fastUpgradeIcon.transform.localScale = new Vector2(0.7f, 0.7f);
		fastUpgradeProfits.color = color;
		fastUpgradeLevel.text = string.Format(Localization.instance["main_Fast_Upgrade_Level"], level + 1);
		fastUpgradeProfits.text = profitsText;
		fastUpgradeProfits.gameObject.SetActive(profitsText != "");
		textOnButton.text = buttonText;
		// This builds "0.45, 0" or "0.4, .9" depending on whether the profits line shows, then
		// splits it at the comma. Parsing with the invariant culture reads the dot as a decimal
		// point on any locale, and float.Parse accepts the leading space in " .9".
		sb.Clear();
		sb.Append((!fastUpgradeProfits.gameObject.activeInHierarchy) ? "0.45" : "0.4");
		sb.Append(", ");
		sb.Append((!fastUpgradeProfits.gameObject.activeInHierarchy) ? "0" : ".9");
		string[] coordinates = sb.ToString().Split(',');
		moneyIcon.transform.localPosition = new Vector2(float.Parse(coordinates[0], CultureInfo.InvariantCulture), float.Parse(coordinates[1], CultureInfo.InvariantCulture));
		foreach (Scaler scaler in upgradeScalers)
		{
			scaler.Rebuild();
		}
	}
}
