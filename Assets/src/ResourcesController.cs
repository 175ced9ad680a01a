/*
 * Loads the game's JSON data from Unity Resources (palettes, layouts, bonus floors, block types,
 * tier previews and characters), deserializes it with Newtonsoft.Json and keeps it in lookup
 * tables for other scripts. Awake runs every reader and then indexes the inspector-assigned
 * imposter bundles by name. After that, the public getters answer queries by tier index, layout
 * name or palette name, and random picks use UnityEngine.Random. Floors are loaded lazily and
 * cached on first request. Palette picks remember the previous draw so the same palette is not
 * returned twice in a row for one tier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.App.Scripts.Model;
using Il2CppDummyDll;
using Newtonsoft.Json;
using UnityEngine;

[Token(Token = "0x2000049")]
public class ResourcesController : MonoBehaviour
{
	/// <summary>
	/// Index of the palette returned by the previous GetRandomForPalette call; with lastPaletteTier
	/// it drives repeat-avoidance. Both start at 0, so the first draw for tier 0 also avoids index
	/// 0 when that tier has more than one palette.
	/// </summary>
	[Token(Token = "0x400026E")]
	[FieldOffset(Offset = "0x18")]
	private int lastPalette;

	[Token(Token = "0x400026F")]
	[FieldOffset(Offset = "0x1C")]
	private int lastPaletteTier;

	[Token(Token = "0x4000270")]
	[FieldOffset(Offset = "0x20")]
	[SerializeField]
	private Material defaultMaterial;

	[Token(Token = "0x4000271")]
	[FieldOffset(Offset = "0x28")]
	[SerializeField]
	private Material unlitMaterial;

	/// <summary>
	/// Deserialized "palettes" asset: its order array defines what a tier index means, and tiers
	/// maps each tier name to its main and bonus palette names.
	/// </summary>
	[Token(Token = "0x4000272")]
	[FieldOffset(Offset = "0x30")]
	private Palettes allPalettes;

	[Token(Token = "0x4000273")]
	[FieldOffset(Offset = "0x38")]
	private Layouts allLayouts;

	[Token(Token = "0x4000274")]
	[FieldOffset(Offset = "0x40")]
	private BonusLayout[] bonusLayouts;

	[Token(Token = "0x4000275")]
	[FieldOffset(Offset = "0x48")]
	private TiersPreview tiersPreview;

	[Token(Token = "0x4000276")]
	[FieldOffset(Offset = "0x50")]
	private Blocks blocksContainer;

	[Token(Token = "0x4000277")]
	[FieldOffset(Offset = "0x58")]
	private Dictionary<string, Material> materials;

	[Token(Token = "0x4000278")]
	[FieldOffset(Offset = "0x60")]
	private Dictionary<string, Material> unlitMaterials;

	/// <summary>
	/// Keyed by material, block or prefab name and filled by ReadBlockTypes, where a later entry
	/// with the same key replaces an earlier one.
	/// </summary>
	[Token(Token = "0x4000279")]
	[FieldOffset(Offset = "0x68")]
	public Dictionary<string, MeshBlock> blocks;

	[Token(Token = "0x400027A")]
	private const string VIEWPOINT = "viewpoint";

	[Token(Token = "0x400027B")]
	private const string BONUS_CHEST = "bonus_chest";

	/// <summary>
	/// Bonus layouts keyed by their layout name; if two share a name, the later one in the array
	/// wins.
	/// </summary>
	[Token(Token = "0x400027C")]
	[FieldOffset(Offset = "0x70")]
	private Dictionary<string, BonusLayout> bonusFloorsLayouts;

	[Token(Token = "0x400027D")]
	[FieldOffset(Offset = "0x78")]
	private CharacterInfo[] characters;

	[Token(Token = "0x400027E")]
	[FieldOffset(Offset = "0x80")]
	public Sprite[] milestonesSmallIcons;

	[Token(Token = "0x400027F")]
	[FieldOffset(Offset = "0x88")]
	public Sprite[] milestonesMediumIcons;

	[Token(Token = "0x4000280")]
	[FieldOffset(Offset = "0x90")]
	public Sprite[] milestonesBigIcons;

	[Token(Token = "0x4000281")]
	[FieldOffset(Offset = "0x98")]
	public Sprite[] milestonesMediumIconsBw;

	[Token(Token = "0x4000282")]
	[FieldOffset(Offset = "0xA0")]
	public Sprite[] landmarksIcons;

	[Token(Token = "0x4000283")]
	[FieldOffset(Offset = "0xA8")]
	public Sprite[] landmarksSmallIcons;

	[Token(Token = "0x4000284")]
	[FieldOffset(Offset = "0xB0")]
	public Sprite[] icons;

	[Token(Token = "0x4000285")]
	[FieldOffset(Offset = "0xB8")]
	public FloorIcon[] floorsIcons;

	[Token(Token = "0x4000286")]
	[FieldOffset(Offset = "0xC0")]
	public LocationMaterials[] locationMaterials;

	[Token(Token = "0x4000287")]
	[FieldOffset(Offset = "0xC8")]
	public Material moonPlanetMaterial;
	/// <summary>
	/// The glow of the reached milestone in its popup.
	/// </summary>
	public Material light;

	[Token(Token = "0x4000288")]
	[FieldOffset(Offset = "0xD0")]
	[SerializeField]
	public OddFloor[] oddFloors;

	[Token(Token = "0x4000289")]
	[FieldOffset(Offset = "0xD8")]
	public Sprite[] characterRank;

	[Token(Token = "0x400028A")]
	[FieldOffset(Offset = "0xE0")]
	[SerializeField]
	public ShaderVariant[] shaderVariants;

	/// <summary>
	/// Set in the inspector; Awake copies each bundle into imposterHats, imposterSprites and
	/// imposterColors under the bundle's name.
	/// </summary>
	[Token(Token = "0x400028B")]
	[FieldOffset(Offset = "0xE8")]
	[SerializeField]
	private ImposterBundle[] imposterBundles;

	[Token(Token = "0x400028C")]
	[FieldOffset(Offset = "0xF0")]
	public Dictionary<string, Mesh> imposterHats;

	[Token(Token = "0x400028D")]
	[FieldOffset(Offset = "0xF8")]
	public Dictionary<string, Sprite> imposterSprites;

	[Token(Token = "0x400028E")]
	[FieldOffset(Offset = "0x100")]
	public Dictionary<string, ImposterColors> imposterColors;

	[Token(Token = "0x400028F")]
	[FieldOffset(Offset = "0x108")]
	public Texture imposterHatTexture;

	[Token(Token = "0x4000290")]
	[FieldOffset(Offset = "0x110")]
	public Material imposterMaterial;

	[Token(Token = "0x4000291")]
	[FieldOffset(Offset = "0x118")]
	public Material imposterHatMaterial;

	[Token(Token = "0x4000292")]
	[FieldOffset(Offset = "0x120")]
	public Material imposterGlassMaterial;

	[Token(Token = "0x4000293")]
	[FieldOffset(Offset = "0x128")]
	[SerializeField]
	private Material main;

	[Token(Token = "0x4000294")]
	[FieldOffset(Offset = "0x130")]
	private int x;

	/// <summary>
	/// Cache for LoadFloor; ReadLevels leaves it empty and entries are added only on request.
	/// </summary>
	[Token(Token = "0x4000295")]
	[FieldOffset(Offset = "0x138")]
	private Dictionary<string, Floor> floors;

	/// <summary>
	/// Every palette named in any tier's main or bonus list, keyed by palette name.
	/// </summary>
	[Token(Token = "0x4000296")]
	[FieldOffset(Offset = "0x140")]
	private Dictionary<string, Palette> palettes;

	[Token(Token = "0x4000297")]
	[FieldOffset(Offset = "0x148")]
	public List<BonusFloorCharacter> bonusFloorCharacters;

	[Token(Token = "0x4000298")]
	[FieldOffset(Offset = "0x150")]
	public List<CharacterInfo> tapCharacters;

	[Token(Token = "0x6000212")]
	[Address(RVA = "0x7F28C4", Offset = "0x7F28C4", VA = "0x7F28C4")]
	private void Awake()
	{
		// Each reader replaces its fields outright. Resources.Load returns null for a missing
		// asset, so LoadFromResources throws on .text and Awake stops before the imposter
		// dictionaries are built.
		ReadPalette();
		ReadLevels();
		ReadBlockTypes();
		ReadTiersPreview();
		ReadCharacters();
		imposterHats = new Dictionary<string, Mesh>();
		imposterSprites = new Dictionary<string, Sprite>();
		imposterColors = new Dictionary<string, ImposterColors>();
		// Bundles with the same name overwrite each other, so the last one in the array is kept in
		// all three dictionaries.
		foreach (ImposterBundle bundle in imposterBundles)
		{
			imposterHats[bundle.name] = bundle.hat;
			imposterSprites[bundle.name] = bundle.sprite;
			imposterColors[bundle.name] = new ImposterColors(bundle.color, bundle.glowColor);
		}
	}

	[Token(Token = "0x6000213")]
	[Address(RVA = "0x7F3930", Offset = "0x7F3930", VA = "0x7F3930")]
	private void ReadTiersPreview()
	{
		tiersPreview = LoadFromResources<TiersPreview>("tiers_preview");
	}

	[Token(Token = "0x6000214")]
	[Address(RVA = "0x7F302C", Offset = "0x7F302C", VA = "0x7F302C")]
	private void ReadBlockTypes()
	{
		// Plain materials become BLOCK entries whose top and side use the same texture. Blocks and
		// prefabs are written afterwards, so a name that also appears there replaces its material
		// entry, and a prefab replaces a block with the same key.
		blocksContainer = LoadFromResources<Blocks>("blocks");
		blocks = new Dictionary<string, MeshBlock>();
		foreach (KeyValuePair<string, Mat> pair in blocksContainer.materials)
		{
			blocks[pair.Key] = new MeshBlock { type = BlockModelType.BLOCK, sound = pair.Value.sound, texture = new TextureParam { top = pair.Value.texture, side = pair.Value.texture } };
		}
		foreach (KeyValuePair<string, Block> pair in blocksContainer.blocks.Concat(blocksContainer.prefabs))
		{
			// Only names listed under prefabs get a mesh, loaded from Models/<name>; otherwise
			// mesh is null and GetCustomType starts from BLOCK.
			Mesh mesh = blocksContainer.prefabs.ContainsKey(pair.Key) ? LoadOneMesh(pair.Key) : null;
			blocks[pair.Key] = new MeshBlock { type = GetCustomType(pair.Key, pair.Value.group, mesh), mesh = mesh, sound = pair.Value.sound, group = GetBlockGroup(pair.Value.group), texture = pair.Value.texture, walkthrough = pair.Value.walkthrough, chest = pair.Value.chest, symmetry = pair.Value.symmetry };
		}
	}

	[Token(Token = "0x6000215")]
	[Address(RVA = "0x7F4130", Offset = "0x7F4130", VA = "0x7F4130")]
	public void DrawAllModels(Mesh mesh)
	{
		return;
	}

	[Token(Token = "0x6000216")]
	[Address(RVA = "0x7F3FEC", Offset = "0x7F3FEC", VA = "0x7F3FEC")]
	private BlockModelType GetCustomType(string name, string group, Mesh mesh)
	{
		// Checks run in order and the first match wins. For example, "bonus_chest" in group "door"
		// becomes CHEST, not DOOR, and "painting_3" with a mesh becomes PAINTING instead of
		// CUSTOM.
		BlockModelType result;
		result = mesh == null ? BlockModelType.BLOCK : BlockModelType.CUSTOM;
		if (name == BONUS_CHEST)
		{
			result = BlockModelType.CHEST;
		}
		else if (name.StartsWith("painting"))
		{
			result = BlockModelType.PAINTING;
		}
		else if (GetBlockGroup(group) == BlockGroup.DOOR)
		{
			result = BlockModelType.DOOR;
		}
		else if (GetBlockGroup(group) == BlockGroup.NPC)
		{
			result = BlockModelType.NPC;
		}
		else if (GetBlockGroup(group) == BlockGroup.TRANSLUCENT)
		{
			result = BlockModelType.TRANSLUCENT;
		}
		return result;
	}

	[Token(Token = "0x6000217")]
	[Address(RVA = "0x7F3EEC", Offset = "0x7F3EEC", VA = "0x7F3EEC")]
	private BlockGroup GetBlockGroup(string value)
	{
		BlockGroup result;
		// The parse ignores case, so "door" and "Door" both give DOOR. A null, empty or unknown
		// string falls back to SOLID. A numeric string parses to the enum value with that number.
		if (!Enum.TryParse(value, true, out result))
		{
			result = BlockGroup.SOLID;
		}
		return result;
	}

	[Token(Token = "0x6000218")]
	[Address(RVA = "0x7F4240", Offset = "0x7F4240", VA = "0x7F4240")]
	internal string[] GetAllTiers()
	{
		return allPalettes.order;
	}

	[Token(Token = "0x6000219")]
	[Address(RVA = "0x7F425C", Offset = "0x7F425C", VA = "0x7F425C")]
	public string[] GetAllLayouts()
	{
		return allLayouts.order;
	}

	[Token(Token = "0x600021A")]
	[Address(RVA = "0x7F2938", Offset = "0x7F2938", VA = "0x7F2938")]
	private void ReadPalette()
	{
		allPalettes = LoadPalettes();
		palettes = new Dictionary<string, Palette>();
		// Each name is loaded from Palettes/<name>; a name listed in several tiers is loaded again
		// and replaces the earlier entry.
		foreach (Tier tier in allPalettes.tiers.Values)
		{
			foreach (string name in tier.main.Concat(tier.bonus))
			{
				palettes[name] = LoadPalette(name);
			}
		}
	}

	[Token(Token = "0x600021B")]
	[Address(RVA = "0x7F2BE4", Offset = "0x7F2BE4", VA = "0x7F2BE4")]
	private void ReadLevels()
	{
		allLayouts = LoadFromResources<Layouts>("layouts");
		floors = new Dictionary<string, Floor>();
		// Bonus layouts are kept both as an array, for uniform random picks, and as a dictionary,
		// for lookups by name.
		bonusLayouts = LoadFromResources<BonusLayouts>("bonus_floors").floors;
		bonusFloorsLayouts = new Dictionary<string, BonusLayout>();
		foreach (BonusLayout bonus in bonusLayouts)
		{
			bonusFloorsLayouts[bonus.layout] = bonus;
		}
	}

	[Token(Token = "0x600021C")]
	[Address(RVA = "0x7F43A4", Offset = "0x7F43A4", VA = "0x7F43A4")]
	public BonusLayout GetRandomBonusLevel(NextFloorType type)
	{
		// RANDOM_BONUS picks uniformly from all bonus layouts, because the integer Random.Range
		// excludes its upper bound. Any other type is mapped to a layout name; the result is null
		// when no name is found or no bonus layout has that name.
		if (type == NextFloorType.RANDOM_BONUS)
		{
			return bonusLayouts[UnityEngine.Random.Range(0, bonusLayouts.Length)];
		}
		string name = GetLayoutName(type);
		return name != null && bonusFloorsLayouts.TryGetValue(name, out BonusLayout layout) ? layout : null;
	}

	[Token(Token = "0x600021D")]
	[Address(RVA = "0x7F4418", Offset = "0x7F4418", VA = "0x7F4418")]
	private string GetLayoutName(NextFloorType type)
	{
		// VIEWPOINT is answered before oddFloors is searched; otherwise the first oddFloors entry
		// whose floor equals the type supplies the layout.
		if (type == NextFloorType.VIEWPOINT)
		{
			return VIEWPOINT;
		}
		foreach (OddFloor odd in oddFloors)
		{
			if (odd.floor == type)
			{
				return odd.layout;
			}
		}
		return null;
	}

	[Token(Token = "0x600021E")]
	[Address(RVA = "0x7F4504", Offset = "0x7F4504", VA = "0x7F4504")]
	public string GetRandomPaletteForTier(int index)
	{
		// The tier index is clamped by GetNameOfTier, and only the tier's main palettes are drawn
		// from, never its bonus ones.
		string[] names = allPalettes.tiers[GetNameOfTier(index)].main;
		return names[GetRandomForPalette(names, index)];
	}

	[Token(Token = "0x600021F")]
	[Address(RVA = "0x7F45D4", Offset = "0x7F45D4", VA = "0x7F45D4")]
	private int GetRandomForPalette(string[] palettes, int tier)
	{
		// With 3 palettes, if the last pick was 2 for tier 4 and the new draw for tier 4 is also
		// 2, the result becomes (2 + 1) % 3 = 0. With a single palette the repeat is allowed. The
		// adjusted result is stored for the next call.
		int result;
		result = UnityEngine.Random.Range(0, palettes.Length);
		if (tier == lastPaletteTier && result == lastPalette && palettes.Length > 1)
		{
			result = (result + 1) % palettes.Length;
		}
		lastPalette = result;
		lastPaletteTier = tier;
		return result;
	}

	[Token(Token = "0x6000220")]
	[Address(RVA = "0x7F4644", Offset = "0x7F4644", VA = "0x7F4644")]
	public string GetNameOfTier(int index)
	{
		// Only the upper end is clamped: with 6 tiers, index 9 gives order[5], while a negative
		// index is passed straight to the array.
		return allPalettes.order[Math.Min(index, allPalettes.order.Length - 1)];
	}

	[Token(Token = "0x6000221")]
	[Address(RVA = "0x7F4694", Offset = "0x7F4694", VA = "0x7F4694")]
	public int GetIndexByLayoutName(string layout)
	{
		// Returns the position in order of the first layout type whose list contains the name, or
		// -1 when none does.
		return Array.FindIndex(allLayouts.order, type => allLayouts.types[type].Contains(layout));
	}

	[Token(Token = "0x6000222")]
	[Address(RVA = "0x7F499C", Offset = "0x7F499C", VA = "0x7F499C")]
	public string GetRandomLayoutForType(int index)
	{
		// The index is not clamped here, so it must be a valid position in allLayouts.order, such
		// as one returned by GetIndexByLayoutName.
		List<string> layouts = allLayouts.types[allLayouts.order[index]];
		return layouts[UnityEngine.Random.Range(0, layouts.Count)];
	}

	[Token(Token = "0x6000223")]
	[Address(RVA = "0x7F4A84", Offset = "0x7F4A84", VA = "0x7F4A84")]
	public Palette GetPalette(string paletteName)
	{
		// Unknown names give null. A null name makes the Dictionary lookup throw.
		return palettes.TryGetValue(paletteName, out Palette palette) ? palette : null;
	}

	[Token(Token = "0x6000224")]
	[Address(RVA = "0x7F3E80", Offset = "0x7F3E80", VA = "0x7F3E80")]
	private Mesh LoadOneMesh(string name)
	{
		// Resources.Load returns null when no mesh exists at this path, which GetCustomType then
		// treats as a plain BLOCK.
		return Resources.Load<Mesh>("Models/" + name);
	}

	[Token(Token = "0x6000225")]
	[Address(RVA = "0x7F4AE8", Offset = "0x7F4AE8", VA = "0x7F4AE8")]
	public Floor LoadFloor(string name)
	{
		// The first call for a name deserializes Layouts/<name> and caches it. Later calls return
		// the same object, so changes made by one caller are seen by the next.
		if (!floors.TryGetValue(name, out Floor floor))
		{
			floor = floors[name] = LoadFloorFromBytes(name);
		}
		return floor;
	}

	[Token(Token = "0x6000226")]
	[Address(RVA = "0x7F4340", Offset = "0x7F4340", VA = "0x7F4340")]
	private Floor LoadFloorFromBytes(string name)
	{
		return LoadFromResources<Floor>("Layouts/" + name);
	}

	[Token(Token = "0x6000227")]
	[Address(RVA = "0x7F4B4C", Offset = "0x7F4B4C", VA = "0x7F4B4C")]
	public static Skins LoadSkins()
	{
		// Static so SkinsController can call it in its own Awake without an instance; each call
		// deserializes a fresh Skins object.
		return LoadFromResources<Skins>("skins");
	}

	[Token(Token = "0x6000228")]
	[Address(RVA = "0x7F4BA8", Offset = "0x7F4BA8", VA = "0x7F4BA8")]
	public Material GetChestMaterial(string name)
	{
		return null;
	}

	[Token(Token = "0x6000229")]
	[Address(RVA = "0x7F4D50", Offset = "0x7F4D50", VA = "0x7F4D50")]
	public Material GetUnlitChestMaterial(string name)
	{
		return null;
	}

	[Token(Token = "0x600022A")]
	[Address(RVA = "0x7F42D4", Offset = "0x7F42D4", VA = "0x7F42D4")]
	private Palette LoadPalette(string name)
	{
		return LoadFromResources<Palette>("Palettes/" + name);
	}

	[Token(Token = "0x600022B")]
	[Address(RVA = "0x7F4278", Offset = "0x7F4278", VA = "0x7F4278")]
	private Palettes LoadPalettes()
	{
		return LoadFromResources<Palettes>("palettes");
	}

	[Token(Token = "0x600022C")]
	private static T LoadFromResources<T>(string name)
	{
		// The asset must be a TextAsset holding JSON for T; a missing asset gives null from
		// Resources.Load and a NullReferenceException on .text.
		return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>(name).text);
	}

	[Token(Token = "0x600022D")]
	[Address(RVA = "0x7F4EF8", Offset = "0x7F4EF8", VA = "0x7F4EF8")]
	public static string[] ReadFromResourcesAndSplit(string path)
	{
		// Splitting on both '\r' and '\n' and dropping empty entries handles Windows and Unix line
		// endings and blank lines alike: "a\r\n\r\nb" gives ["a", "b"].
		return Resources.Load<TextAsset>(path).text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
	}

	[Token(Token = "0x600022E")]
	[Address(RVA = "0x7F4FEC", Offset = "0x7F4FEC", VA = "0x7F4FEC")]
	public string[] GetTierPreview(int tier)
	{
		// The tier index is clamped through GetNameOfTier, so indexes past the last tier show the
		// last tier's preview.
		return tiersPreview.preview[GetNameOfTier(tier)].main;
	}

	[Token(Token = "0x600022F")]
	[Address(RVA = "0x7F509C", Offset = "0x7F509C", VA = "0x7F509C")]
	public string GetTierNameByPalette(string palette)
	{
		// Returns the first tier in order whose main or bonus list contains the palette, or null
		// when no tier lists it.
		return Array.Find(allPalettes.order, tier => allPalettes.tiers[tier].main.Contains(palette) || allPalettes.tiers[tier].bonus.Contains(palette));
	}

	[Token(Token = "0x6000230")]
	[Address(RVA = "0x7F5304", Offset = "0x7F5304", VA = "0x7F5304")]
	public string[] GetLoadingBlocks()
	{
		return tiersPreview.loading;
	}

	[Token(Token = "0x6000231")]
	[Address(RVA = "0x7F3998", Offset = "0x7F3998", VA = "0x7F3998")]
	public void ReadCharacters()
	{
		// Rebuilds all three collections from scratch on each call; callers still holding the
		// previous lists keep the old contents. One CharacterInfo instance is shared by all,
		// bonusFloorCharacters and tapCharacters.
		List<CharacterInfo> all = new List<CharacterInfo>();
		bonusFloorCharacters = new List<BonusFloorCharacter>();
		tapCharacters = new List<CharacterInfo>();
		foreach (KeyValuePair<string, CharacterData> pair in LoadFromResources<Characters>("characters").characters)
		{
			CharacterInfo info = new CharacterInfo { name = pair.Key, floor = pair.Value.floor, bonus = pair.Value.bonus, rank = pair.Value.rank, mesh = pair.Value.mesh,
				merchandising = pair.Value.merchandising, plural = pair.Value.plural, codeName = pair.Value.codeName, shardsPrice = pair.Value.shardsPrice, cashPrice = pair.Value.cashPrice };
			all.Add(info);
			if (pair.Value.layout != null)
			{
				bonusFloorCharacters.Add(new BonusFloorCharacter { info = info, layout = pair.Value.layout });
			}
			if (pair.Value.tap)
			{
				tapCharacters.Add(info);
			}
		}
		characters = all.ToArray();
	}

	[Token(Token = "0x6000232")]
	[Address(RVA = "0x7F5320", Offset = "0x7F5320", VA = "0x7F5320")]
	public CharacterInfo[] GetAllCharacters()
	{
		return characters;
	}

	[Token(Token = "0x6000233")]
	[Address(RVA = "0x7F5328", Offset = "0x7F5328", VA = "0x7F5328")]
	public void SetShadersForQuality(int quality)
	{
		return;
	}

	/// <summary>
	/// The art of the boost timers: the gray material of a disabled button and the timer backgrounds.
	/// </summary>
	public Material GetGrayScale() => Resources.Load<Material>("Materials/GrayScale");
	public Sprite GetTimerBackgroundSprite() => Resources.Load<Sprite>("UI/TimerBackground");
	public Sprite GetTimerBackgroundDarkSprite() => Resources.Load<Sprite>("UI/TimerBackgroundDark");
	/// <summary>
	/// Each getter calls Resources.Load on every call; dark picks the dark variant of the
	/// hold-timer sprite.
	/// </summary>
	public Sprite GetHoldTimerMaxSprite(bool dark) => Resources.Load<Sprite>(dark ? "UI/HoldTimerMaxDark" : "UI/HoldTimerMax");

	/// <summary>
	/// Inspector-serialized set of sprites and a mesh kept per entry of floorsIcons.
	/// </summary>
	[Token(Token = "0x200004A")]
	[Serializable]
	public struct FloorIcon
	{
		[Token(Token = "0x4000299")]
		[FieldOffset(Offset = "0x0")]
		public Sprite medium;

		[Token(Token = "0x400029A")]
		[FieldOffset(Offset = "0x8")]
		public Sprite big;

		[Token(Token = "0x400029B")]
		[FieldOffset(Offset = "0x10")]
		public Sprite mediumBw;

		[Token(Token = "0x400029C")]
		[FieldOffset(Offset = "0x18")]
		public Sprite resource;

		[Token(Token = "0x400029D")]
		[FieldOffset(Offset = "0x20")]
		public Sprite ring;

		[Token(Token = "0x400029E")]
		[FieldOffset(Offset = "0x28")]
		public Mesh resourceMesh;

		[Token(Token = "0x400029F")]
		[FieldOffset(Offset = "0x30")]
		public int speed;
	}

	/// <summary>
	/// Inspector-serialized group of five shaders kept per entry of shaderVariants.
	/// </summary>
	[Token(Token = "0x200004B")]
	[Serializable]
	public struct ShaderVariant
	{
		[Token(Token = "0x40002A0")]
		[FieldOffset(Offset = "0x0")]
		public Shader earth;

		[Token(Token = "0x40002A1")]
		[FieldOffset(Offset = "0x8")]
		public Shader moon;

		[Token(Token = "0x40002A2")]
		[FieldOffset(Offset = "0x10")]
		public Shader water;

		[Token(Token = "0x40002A3")]
		[FieldOffset(Offset = "0x18")]
		public Shader island;

		[Token(Token = "0x40002A4")]
		[FieldOffset(Offset = "0x20")]
		public Shader ground;
	}

	/// <summary>
	/// One inspector entry that Awake splits into the three imposter dictionaries under its name;
	/// color and glowColor are combined into an ImposterColors value.
	/// </summary>
	[Token(Token = "0x200004C")]
	[Serializable]
	public struct ImposterBundle
	{
		[Token(Token = "0x40002A5")]
		[FieldOffset(Offset = "0x0")]
		public string name;

		[Token(Token = "0x40002A6")]
		[FieldOffset(Offset = "0x8")]
		public Sprite sprite;

		[Token(Token = "0x40002A7")]
		[FieldOffset(Offset = "0x10")]
		public Mesh hat;

		[Token(Token = "0x40002A8")]
		[FieldOffset(Offset = "0x18")]
		public Color color;

		[Token(Token = "0x40002A9")]
		[FieldOffset(Offset = "0x28")]
		public Color glowColor;
	}

	/// <summary>
	/// Built in code by Awake rather than serialized, pairing a bundle's color with its glow color.
	/// </summary>
	[Token(Token = "0x200004D")]
	public struct ImposterColors
	{
		[Token(Token = "0x40002AA")]
		[FieldOffset(Offset = "0x0")]
		public Color color;

		[Token(Token = "0x40002AB")]
		[FieldOffset(Offset = "0x10")]
		public Color glow;

		[Token(Token = "0x6000235")]
		[Address(RVA = "0x80C95C", Offset = "0x80C95C", VA = "0x80C95C")]
		public ImposterColors(Color color, Color glow)
		{
			this.color = color;
			this.glow = glow;
		}
	}
}
