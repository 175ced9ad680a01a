/*
 * Shows the character collection screen. Init builds one tile per CharacterInfo and shows
 * uncollected characters in grayscale. It also subscribes to CharacterManager events that select
 * or un-grey tiles. Init must run before the first OnEnable, because OnEnable walks tiles. Click
 * shares lastSelectedTile, last and buy with UpdatePrices and the buy listener. It fills the
 * detail texts, swaps the 3D preview between the npc, cat and imposter models (through an
 * AvatarTransition when one applies), and creates a buy button for characters not yet collected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharactersMenu : MonoBehaviour
{
	[SerializeField]
	private GameObject tilePrefab;
	[SerializeField]
	private RectTransform content;

	[SerializeField]
	private TextMeshProUGUI nameText;
	[SerializeField]
	private Image rank;
	[SerializeField]
	private TextMeshProUGUI descriptionText;
	[SerializeField]
	private TextMeshProUGUI levelText;
	[SerializeField]
	private TextMeshProUGUI effectText;
	[SerializeField]
	public Button close;

	[SerializeField]
	private GameObject npc;
	[SerializeField]
	private GameObject cat;
	[SerializeField]
	private GameObject imposter;
	[SerializeField]
	private GameObject characterRendering;

	[SerializeField]
	private GameObject buyButtonPrefab;
	[SerializeField]
	private Image shadow;
	[SerializeField]
	private Sprite humanShadow;
	[SerializeField]
	private Sprite catShadow;
	[SerializeField]
	private RawImage characterTexture;
	[SerializeField]
	private ColorRenderTextureCorrection colorCorrection;
	[SerializeField]
	private RenderTexture rt;

	private CharacterMenuTile[] tiles;
	private float margin;

	private SkinnedMeshRenderer[] npcSkin;
	private SkinnedMeshRenderer[] catSkin;
	private Animator catAnimator;

	private SkinnedMeshRenderer imposterHat;
	private SkinnedMeshRenderer imposterBody;
	private Animator imposterAnimator;
	private Tween imposterTween;
	private bool imposterWalking;

	public Material characterAvatarMaterial;
    public Material grayscaleMaterial;

	private Button buy;
	private bool isInit = false;
	private CharacterInfo last;
	private CharacterMenuTile lastSelectedTile;
	private void Awake()
	{
		// Inactive children are included because cat and imposter are switched off right after.
		catAnimator = cat.GetComponentInChildren<Animator>(true);
		imposterAnimator = imposter.GetComponentInChildren<Animator>(true);
		cat.SetActive(false);
		imposter.SetActive(false);
		shadow.sprite = humanShadow;
		characterAvatarMaterial.SetTexture("_MainTex", null);
		characterAvatarMaterial.SetTexture("_BumpMap", null);
	}

	private void OnEnable()
	{
		// Re-applies the grayscale state on every enable, since characters may have been collected
		// while the menu was hidden.
		for (int i = 0; i < tiles.Length; i++)
		{
			CharacterMenuTile menuTile = tiles[i];
			if (CharacterManager.HasCollected(menuTile.info.name))
				menuTile.tile.GetComponent<Image>().material = null;
			else
				menuTile.tile.GetComponent<Image>().material = grayscaleMaterial;
		}
		UpdatePrices();

		foreach (var tile in tiles)
		{
			if (CharacterManager.HasCollected(tile.info.name))
				tile.tile.GetComponent<Image>().material = null;
			else
				tile.tile.GetComponent<Image>().material = grayscaleMaterial;
		}
		// Reselects the current location's character; when no tile matches, Click receives null
		// and only clears the old selection.
		Click(tiles.Where(a => a.info.name == GameController.Instance.Location.character).FirstOrDefault());
	}

	private void OnDisable()
	{
		characterRendering.SetActive(true);
	}

	public void Init(CharacterInfo[] characters)
	{
		// Later calls return here, so the event listeners are registered once and a different
		// characters array is ignored.
		if (isInit)
			return;

		tiles = new CharacterMenuTile[characters.Length];
		for (int i = 0; i < characters.Length; i++)
		{
			CharacterInfo info = characters[i];

			var instance = Instantiate(tilePrefab, content);
			CharacterTile tile = instance.GetComponent<CharacterTile>();
			tiles[i] = new CharacterMenuTile();
			tiles[i].info = info;
			tiles[i].tile = tile;

			tile.Setup(info);

			if (CharacterManager.HasCollected(info.name))
				instance.GetComponent<Image>().material = null;
			else
				instance.GetComponent<Image>().material = grayscaleMaterial;
		}

		margin = content.sizeDelta.y;

		// A character chosen elsewhere selects its tile exactly as a tap would.
		CharacterManager.On<string>(ManagerEvents.CHOOSED_CHARACTER, (c) =>
		{
			var tile = tiles.Where(a => a.info.name == c).FirstOrDefault();
			Click(tile);
		});
		CharacterManager.On<string>(ManagerEvents.COLLECTED_CHARACTER, (c) =>
		{
			// Assumes the id matches a tile; an unknown id makes tile null and the next line
			// throws.
			var tile = tiles.Where(a => a.info.name == c).FirstOrDefault();
			tile.tile.GetComponent<Image>().material = null;
		});

		isInit = true;
	}

	public void UpdateAvatarMaterial()
	{
		// The avatar keeps its own texture offset and scale; they are read before the material is
		// replaced and written back after.
		var _avatar = GetComponentInChildren<AvatarTransition>(true);
		if (_avatar == null)
			return;
		var smr = _avatar.GetComponentInChildren<SkinnedMeshRenderer>(true);
		Vector2 _curOffset = smr.sharedMaterial.GetTextureOffset("_MainTex");
		Vector2 _curScale = smr.sharedMaterial.GetTextureScale("_MainTex");
		// Reading .material on characterRendering's renderer gives that renderer's own material
		// instance, and the same object becomes the avatar's shared material, so the offset and
		// scale written next apply to both.
		smr.sharedMaterial = characterRendering.GetComponent<SkinnedMeshRenderer>().material;
		smr.sharedMaterial.SetTextureOffset("_MainTex", _curOffset);
		smr.sharedMaterial.SetTextureScale("_MainTex", _curScale);
		Debug.LogFormat("Offset: {0}-{1}", _curOffset, _curScale);
	}

	private void Click(CharacterMenuTile tile)
	{
		// Deselects the previous tile first, so at most one tile shows as selected; a null tile
		// leaves none selected and the panel unchanged.
		if (lastSelectedTile != null && lastSelectedTile.tile != null)
			lastSelectedTile.tile.Select(false);

		lastSelectedTile = tile;

		if (tile != null && tile.tile != null)
		{
			tile.tile.Select(true);

			nameText.text = Localization.instance.GetCharacterDisplayedName(tile.info.name);
			// The rank sprite is the content's rank sprite at the rank's index.
			rank.sprite = Controller.resources.characterRank.ElementAt(tile.info.rank);
			descriptionText.text = Localization.instance.GetCharacterDescription(tile.info.name);
			levelText.text = Localization.instance.FLOOR + ": " + tile.info.floor;
			if (tile.info.merchandising)
				shadow.sprite = catShadow;
			else
				shadow.sprite = humanShadow;

			catAnimator.SetBool("balloon", tile.info.merchandising);

			var _avatar = GetComponentInChildren<AvatarTransition>(true);
			
			// These two flags pick how the preview swaps. _satanChange means leaving character "6"
			// for another one. Because && binds tighter than ||, _noneOther means there is no
			// previous character, or neither character is "6" and both share the same
			// merchandising flag.
			bool _satanChange = last != null && last.name == "6" && tile.info.name != "6";
			bool _noneOther = last == null || last.name != "6" && tile.info.name != "6" && last.merchandising == tile.info.merchandising;

			// Swaps which preview models are visible. Character "6" shows npc, imposter and the
			// human shadow, and forces the cat off even when it is merchandising.
			var act = new Action(() =>
			{
				npc.SetActive(!tile.info.merchandising);
				cat.SetActive(tile.info.merchandising);
				imposter.SetActive(tile.info.name == "6");
				
				if (tile.info.name == "6")
				{
				    shadow.sprite = humanShadow;
				    cat.SetActive(false);
				}

				_avatar.OnCharacterChange();
				UpdateAvatarMaterial();
			});

			if (_satanChange)
			{
				// Leaving "6" runs a 0.15 s transition with the swap, then a second 0.15 s
				// transition 0.25 s later. These branches require an AvatarTransition child.
				_avatar.Transition(0.15f, act);
				DOVirtual.DelayedCall(0.25f, delegate
				{
					_avatar.Transition(0.15f);
				});
			}
			else if (_noneOther)
			{
				_avatar.Transition(0.3f, act);
			}
			else
			{
				// Switching to "6", or between merchandising and non-merchandising characters,
				// swaps at once without a transition.
				act();
			}


			GameObject typeNpc = null;
			GameObject typeCat = null;

			bool withImposter = false;

			if (tile.info.name == "6")
			{
				typeNpc = npc;
				typeCat = cat;
				withImposter = true;
			}
			else if (tile.info.plural)
			{
				// codeName holds underscore-separated child indices. For example, "2_1" picks npc
				// child 2 and, for plural characters, cat child 1. int.Parse throws on a part that
				// is not a number.
				typeNpc = npc.transform.GetChild(int.Parse(tile.info.codeName.Split('_')[0])).gameObject;
				typeCat = cat.transform.GetChild(int.Parse(tile.info.codeName.Split('_')[1])).gameObject;
			}
			else
			{
				typeNpc = npc.transform.GetChild(int.Parse(tile.info.codeName.Split('_')[0])).gameObject;
				typeCat = cat;
			}


			if (tile.info.merchandising)
			{
				// Inside the chosen group, only the child whose name equals the character's name
				// stays active.
				foreach (Transform character in typeCat.transform)
					character.gameObject.SetActive(character.name == tile.info.name);
			}
			else
			{
				foreach (Transform character in typeNpc.transform)
					character.gameObject.SetActive(character.name == tile.info.name);
			}

			if (withImposter)
			{
				foreach (Transform character in imposter.transform)
					character.gameObject.SetActive(character.name == tile.info.name);
			}

			// Ends any pending imposter delay chain before a new one can be scheduled.
			imposterTween.Complete();
			if (tile.info.name == "6")
			{
				imposterWalking = false;
				// Random.Range with int arguments excludes the maximum, so each delay is 3 or 4
				// seconds. After the first delay walking turns off, and after the second it turns
				// on.
				imposterTween = DOVirtual.DelayedCall(UnityEngine.Random.Range(3, 5), () =>
				{
					imposterAnimator.SetBool("walking", false);
					imposterTween = DOVirtual.DelayedCall(UnityEngine.Random.Range(3, 5), () =>
					{
						imposterAnimator.SetBool("walking", true);
						imposterWalking = true;
					});
				});
			}
			else
			{
				imposterWalking = false;
				imposterAnimator.SetBool("walking", false);
			}

			// Only one buy button exists at a time; the previous character's button is destroyed.
			if (buy != null)
				Destroy(buy.gameObject);

			if (!CharacterManager.HasCollected(tile.info.name))
			{
				// Parented beside the close button, under the same parent.
				var instance = Instantiate(buyButtonPrefab, close.transform.parent);

				buy = instance.GetComponentInChildren<Button>();
				instance.GetComponentInChildren<TextMeshProUGUI>().text = $"<sprite=32> {tile.info.shardsPrice}";
				buy.onClick.AddListener(delegate
				{
					// last matches this tile when the button is pressed, because any later Click
					// destroys this button. If the gems cannot be paid, the store opens instead.
					if (GameController.Instance.MinusGems(tile.info.shardsPrice))
					{
						tile.tile.GetComponent<Image>().material = null;
						CharacterManager.AddGroup(last.name);
					}
					else
					{
						UIController.Instance.SetState(UIController.UIStates.STORE);
					}
				});
			}
		}
		if (tile != null)
			last = tile.info;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
		UIController.Instance?.GoBack();
	}

	/// <summary>
	/// Works on a copy of the tiles array (the same tile references), un-greys the first collected
	/// "6" tile and ignores any exception.
	/// </summary>
	public void CheckBoughtGod()
	{
		{
			try
			{
				if (tiles != null && tiles.Length > 0)
				{
					var type = tiles.GetType().GetElementType();
					int numElements = tiles.Length;
					Array godArray = Array.CreateInstance(type, numElements);
					Array.ConstrainedCopy(tiles, 0, godArray, 0, numElements);

					var godTiles = ((CharacterMenuTile[])godArray).Where(c => c.info.name == "6" && CharacterManager.HasCollected(c.info.name));
					if (godTiles.Count() > 0)
					{
						var tile = godTiles.First();
						tile.tile.GetComponent<Image>().material = null;
					}
				}
			}
			catch
			{
				// ignored
			}
		}
	}

	/// <summary>
	/// Writes the price text for each uncollected tile, and for the open buy button, using the same
	/// rules.
	/// </summary>
	public void UpdatePrices()
	{
		foreach (CharacterMenuTile tile in tiles)
		{
			if (!CharacterManager.HasCollected(tile.info.name))
			{
				var t = tile.tile.Price.text;
				if (tile.info.shardsPrice > 0)
				{
					t = $"<sprite=32> {tile.info.shardsPrice}";
				}
				else
				{
					// Value is the price in cents; whole prices show without decimals.
					float value = Mathf.Round(tile.info.cashPrice * 100f);
					int intValue = (int)value;
					if (intValue % 100 != 0)
						t = string.Format(Localization.instance["merchantmenu-bill-price"], value / 100f);
					else
						t = string.Format(Localization.instance["merchantmenu-bill-price"], intValue / 100);
				}
				tile.tile.Price.text = t;
			}
		}
		if (buy != null)
		{
			var t = buy.GetComponentInChildren<TextMeshProUGUI>();
			// buy exists only after a Click on an uncollected tile, and that Click also set last.
			// Cash prices on this button get a "+ " prefix.
			if (last.shardsPrice > 0)
			{
				t.text = $"<sprite=32> {last.shardsPrice}";
			}
			else
			{
				float value = Mathf.Round(last.cashPrice * 100f);
				int intValue = (int)value;
				if (intValue % 100 != 0)
					t.text = "+ " +  string.Format(Localization.instance["merchantmenu-bill-price"], value / 100f);
				else
					t.text = "+ " + string.Format(Localization.instance["merchantmenu-bill-price"], intValue / 100);
			}
		}
	}

	private void ToggleImposterAnimation()
	{
		// Cancels the scheduled walking changes and flips the state by hand.
		imposterTween.Complete();
		imposterWalking = !imposterWalking;
		imposterAnimator.SetBool("walking", imposterWalking);
	}

	/// <summary>
	/// Pairs a character's data with the tile instance created for it in Init.
	/// </summary>
	public class CharacterMenuTile
	{
		public CharacterInfo info;
		public CharacterTile tile;
	}

}
