using System.Collections.Generic;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;

public class Localization : MonoBehaviour
{
	/// <summary>
	/// Explicit values let a Lang be stored or passed as an int; renumbering or reordering would
	/// map saved values to different languages.
	/// </summary>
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

	private StringsMap map;

	private string[] tiers;

	private string location;

	private bool isInit;

	/// <summary>
	/// Readonly, so these characters can only be assigned in a field initializer or constructor,
	/// never after startup.
	/// </summary>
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

	/// <summary>
	/// Selected language as a Lang value.
	/// </summary>
	public Lang language;

	/// <summary>
	/// Store price strings in the player's local currency, keyed by string.
	/// </summary>
	public Dictionary<string, string> prices;

	private void Awake()
	{
	}

	public void Init()
	{
	}

	private void ReadLocalizations()
	{
	}

	private string GetLocalizationMap(Lang language)
	{
		return default(string);
	}

	private T LoadFromResources<T>(string name)
	{
		return default(T);
	}

	internal string GetTier(string name)
	{
		return default(string);
	}

	internal string GetDescription(int index)
	{
		return default(string);
	}

	internal string GetLayout(string name)
	{
		return default(string);
	}

	public string GetTypeName(int index, bool isShort = false)
	{
		return default(string);
	}

	public string GetTierName(int index)
	{
		return default(string);
	}

	public string GetMilestoneName(int id)
	{
		return default(string);
	}

	public string GetMilestoneDescription(int id)
	{
		return default(string);
	}

	private void UpdateMilestonesAndLandmark()
	{
	}

	public void SetLocation(string location)
	{
	}

	public string GetCharacterDisplayedName(string name)
	{
		return default(string);
	}

	public string GetCharacterDescription(string name)
	{
		return default(string);
	}

	public string this[string key]
	{
		get
		{
			return default(string);
		}
	}

	public Dictionary<string, string[]> plurals
	{
		get
		{
			return default(Dictionary<string, string[]>);
		}
	}

	public Dictionary<string, Dictionary<string, string>> cases
	{
		get
		{
			return default(Dictionary<string, Dictionary<string, string>>);
		}
	}

	private void ReadLocalizedPrices()
	{
	}

	/// <summary>
	/// Callback taking the Unity IAP products whose localized prices feed the prices map.
	/// </summary>
	public void OnReceivedLocalizedPrices(Product[] all)
	{
	}
}
