/*
 * Loads the device language's string tables from a JSON resource and serves them through a static
 * instance. Awake picks the language and calls Init, which fills every public string field from
 * the table and sets a location; each SetLocation refreshes tier and milestone names. Store prices
 * arrive separately through OnReceivedLocalizedPrices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

public class Localization : MonoBehaviour
{
	public enum Lang : int
	{
		ENGLISH = 0,
		RUSSIAN = 1,
		SPANISH = 2,
		UKRAINIAN = 3,
		POLISH = 4,
		FRENCH = 5,
		INDONESIAN = 6,
		ITALIAN = 7,
		PORTUGESE = 8,
	}

	public static Localization instance;

	private StringsMap map;

	private string[] tiers;

	private string location;

	private bool isInit;

	public readonly char SPACE;

	public readonly char EXCLAMATION;

	public readonly char UPSIDE_EXCLAMATION;

	public string FLOOR;

	public string BETTER_THAN;

	public string IS_NOW;

	public string BUILT;

	public string UPGRADE;

	public string EVOLVE;

	public string UNLOCK;

	public string LVL;

	public string LEVEL;

	public string FREE;

	public string S;

	public string BLOCKS_PER_SEC;

	public string BUILD;

	public string MIN;

	public string CHALLENGE;

	public string TAP_FASTER;

	public string YOU_ARE_HERE;

	public string COMING_SOON;

	public string PLAY;

	public string NO_THANKS;

	public string OK;

	public string LOADING;

	public string S_SMALL;

	public string M_SMALL;

	public string WATCH;

	public string WHY_NOT;

	public string LATER;

	public string OPEN;

	public string ACTIVATE;

	public string DAYS_SMALL;

	public string HOURS_SMALL;

	public Lang language;

	public Dictionary<string, string> prices;

	/// <summary>
	/// The font of the bonus scenes' ribbons in this language.
	/// </summary>
	public TMP_FontAsset bonusFont;

	private void Awake()
	{
		instance = this;
		// The enum spells Portuguese as PORTUGESE, so that case is mapped by hand; other names
		// match ignoring case, and one with no matching member leaves language at ENGLISH, the
		// zero value.
		Enum.TryParse(Application.systemLanguage == SystemLanguage.Portuguese ? "PORTUGESE" : Application.systemLanguage.ToString(), true, out language);
		Init();
	}

	private void Start()
	{
		Analytics.SendLang(Application.systemLanguage.ToString(), language.ToString());
	}

	public void Init()
	{
		ReadLocalizations();
		// Prices are created only on the first call, so a later Init keeps those already received.
		if (!isInit)
		{
			ReadLocalizedPrices();
		}
		isInit = true;
	}

	private void ReadLocalizations()
	{
		map = LoadFromResources<StringsMap>(GetLocalizationMap(language));
		// Fields are looked up by lowercased name, so BLOCKS_PER_SEC reads ui key blocks_per_sec;
		// the char fields fail the type check.
		foreach (FieldInfo field in GetType().GetFields())
		{
			if (field.FieldType == typeof(string))
			{
				field.SetValue(this, this[field.Name.ToLower()]);
			}
		}
		// Keeps the location across reloads, starting at earth.
		SetLocation(location ?? "earth");
	}

	private string GetLocalizationMap(Lang language)
	{
		return "Strings/" + language.ToString().ToLower();
	}

	private T LoadFromResources<T>(string name)
	{
		return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>(name).text);
	}

	internal string GetTier(string name)
	{
		return map.tiers[location][name];
	}

	internal string GetDescription(int index)
	{
		return map.descriptions[index];
	}

	internal string GetLayout(string name)
	{
		return map.layouts[name];
	}

	public string GetTypeName(int index, bool isShort = false)
	{
		return (isShort ? map.types_short : map.types)[index];
	}

	public string GetTierName(int index)
	{
		// Indexes past the end return the last tier.
		return tiers[Math.Min(index, tiers.Length - 1)];
	}

	public string GetMilestoneName(int id)
	{
		return map.milestone_name[id];
	}

	public string GetMilestoneDescription(int id)
	{
		return map.milestone_description[id];
	}

	private void UpdateMilestonesAndLandmark()
	{
		if (Milestones.milestones == null)
		{
			return;
		}
		foreach (Milestones.Milestone milestone in Milestones.milestones.SelectMany(m => m))
		{
			milestone.name = GetMilestoneName(milestone.id);
		}
	}

	public void SetLocation(string location)
	{
		this.location = location;
		// GetTierName indexes this array in the dictionary's enumeration order.
		tiers = map.tiers[location].Values.ToArray();
		UpdateMilestonesAndLandmark();
	}

	public string GetCharacterDisplayedName(string name)
	{
		return map.characters_name[name];
	}

	public string GetCharacterDescription(string name)
	{
		return map.characters_description[name];
	}

	public string this[string key]
	{
		get
		{
			// A missing key returns itself, so untranslated text shows the key instead of
			// throwing.
			return map.ui.TryGetValue(key, out string text) ? text : key;
		}
	}

	public Dictionary<string, string[]> plurals
	{
		get
		{
			return map.plurals;
		}
	}

	public Dictionary<string, Dictionary<string, string>> cases
	{
		get
		{
			return map.cases;
		}
	}

	private void ReadLocalizedPrices()
	{
		prices = new Dictionary<string, string>();
	}

	public void OnReceivedLocalizedPrices(Product[] all)
	{
		foreach (Product product in all)
		{
			// Needs the table from Init; a repeated product id overwrites its earlier price.
			prices[product.definition.id] = product.metadata.localizedPriceString;
		}
	}

	/// <summary>
	/// The form of a counted word for the language in use: one and other, or one, few and many.
	/// </summary>
	public string GetPlural(string key, int count)
	{
		string[] forms = plurals[key];
		// Last two digits, so 112 falls in the teens like 12.
		int n = Math.Abs(count) % 100;
		int form = count == 1 || (count == 0 && language == Lang.FRENCH) ? 0 : 1;
		if (language == Lang.RUSSIAN || language == Lang.UKRAINIAN || language == Lang.POLISH)
		{
			// For Russian and Ukrainian, 21 takes form 0, 22 form 1, and 11, 12 or 25 form 2;
			// Polish keeps form 0 for exactly 1, so 21 takes form 2.
			form = n % 10 == 1 && n != 11 && (language != Lang.POLISH || count == 1) ? 0 : n % 10 >= 2 && n % 10 <= 4 && (n < 12 || n > 14) ? 1 : 2;
		}
		// Clamping lets a two-form entry answer form 2 with its second form.
		return forms[Math.Min(form, forms.Length - 1)];
	}
}
