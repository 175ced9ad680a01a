/*
 * Loads NPC skin materials for one location from Resources, following the skin lists that
 * ResourcesController.LoadSkins reads. Awake loads those lists and then location 0.
 * LoadLocationSkins clears every per-type table and refills it for the given location. Imposter
 * skins load as "_unlit" materials and also register a "_hat" material. GetSkin returns null for
 * names that were not loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200004E")]
public class SkinsController : MonoBehaviour
{
	[Token(Token = "0x40002AC")]
	[FieldOffset(Offset = "0x0")]
	public static string TV;

	[Token(Token = "0x40002AD")]
	[FieldOffset(Offset = "0x8")]
	public static string FINGERMAN;

	/// <summary>
	/// Holds one dictionary per NpcType value, created by ClearAllSkins, so GetSkin always finds
	/// the type key once Awake has run.
	/// </summary>
	[Token(Token = "0x40002AE")]
	[FieldOffset(Offset = "0x18")]
	private Dictionary<Npc.NpcType, Dictionary<string, Material>> skins;

	[Token(Token = "0x40002AF")]
	[FieldOffset(Offset = "0x20")]
	private Dictionary<string, Material> hatsSkins;

	[Token(Token = "0x40002B0")]
	[FieldOffset(Offset = "0x28")]
	private Skins layoutSkins;

	[Token(Token = "0x40002B1")]
	[FieldOffset(Offset = "0x30")]
	private int location;

	[Token(Token = "0x6000236")]
	[Address(RVA = "0x802294", Offset = "0x802294", VA = "0x802294")]
	private void Awake()
	{
		layoutSkins = ResourcesController.LoadSkins();
		LoadAllSkins();
	}

	[Token(Token = "0x6000237")]
	[Address(RVA = "0x802310", Offset = "0x802310", VA = "0x802310")]
	private void ClearAllSkins()
	{
		skins = new Dictionary<Npc.NpcType, Dictionary<string, Material>>();
		hatsSkins = new Dictionary<string, Material>();
		foreach (Npc.NpcType type in Enum.GetValues(typeof(Npc.NpcType)))
		{
			skins[type] = new Dictionary<string, Material>();
		}
	}

	[Token(Token = "0x6000238")]
	[Address(RVA = "0x8022EC", Offset = "0x8022EC", VA = "0x8022EC")]
	private void LoadAllSkins()
	{
		LoadLocationSkins(location);
	}

	[Token(Token = "0x6000239")]
	[Address(RVA = "0x802470", Offset = "0x802470", VA = "0x802470")]
	public void LoadLocationSkins(int location)
	{
		this.location = location;
		ClearAllSkins();
		// layoutSkins.types is indexed by each NpcType's integer value, and only the list at the
		// IMPOSTER index loads unlit materials.
		for (int type = 0; type < layoutSkins.types.Length; type++)
		{
			foreach (string name in layoutSkins.types[type])
			{
				LoadSkin(name, location, type == (int)Npc.NpcType.IMPOSTER);
			}
		}
	}

	[Token(Token = "0x600023A")]
	[Address(RVA = "0x802758", Offset = "0x802758", VA = "0x802758")]
	private void LoadSkin(string name, int location, bool isUnlit = false)
	{
		// For name "tv" at location 2 the path is "Skins/2/tv", or "Skins/2/tv_unlit" plus
		// "Skins/2/tv_hat" for imposters.
		string path = "Skins/" + location + "/" + name;
		Material material = Resources.Load<Material>(isUnlit ? path + "_unlit" : path);
		// Every type whose list contains the name gets the material just loaded. If the same name
		// is listed under several types, each later load replaces it for all of them.
		foreach (KeyValuePair<Npc.NpcType, Dictionary<string, Material>> pair in skins)
		{
			if (layoutSkins.types[(int)pair.Key].Contains(name))
			{
				pair.Value[name] = material;
			}
		}
		if (isUnlit)
		{
			hatsSkins[name] = Resources.Load<Material>(path + "_hat");
		}
	}

	[Token(Token = "0x600023B")]
	[Address(RVA = "0x80292C", Offset = "0x80292C", VA = "0x80292C")]
	internal string[] GetForLayout(int index, string name)
	{
		// Uses the layout's own list only when every name in it belongs to type index; otherwise
		// the whole type list is returned. For example, a layout listing ["a", "b"] when the type
		// has only "a" falls back to the full list.
		return layoutSkins.layouts.TryGetValue(name, out string[] names) && names.All(layoutSkins.types[index].Contains) ? names : layoutSkins.types[index];
	}

	[Token(Token = "0x600023C")]
	[Address(RVA = "0x802A28", Offset = "0x802A28", VA = "0x802A28")]
	public Material GetSkin(string name, Npc.NpcType type)
	{
		return skins[type].TryGetValue(name, out Material skin) ? skin : null;
	}

	[Token(Token = "0x600023D")]
	[Address(RVA = "0x802CA4", Offset = "0x802CA4", VA = "0x802CA4")]
	public Material GetImposterSkin(string name)
	{
		return GetSkin(name, Npc.NpcType.IMPOSTER);
	}

	[Token(Token = "0x600023E")]
	[Address(RVA = "0x802EF8", Offset = "0x802EF8", VA = "0x802EF8")]
	public Material GetImposterHatSkin()
	{
		// Picks one of the loaded hat materials uniformly, since Random.Range excludes its upper
		// bound.
		return hatsSkins.Values.ElementAt(UnityEngine.Random.Range(0, hatsSkins.Count));
	}

	[Token(Token = "0x6000240")]
	[Address(RVA = "0x8031C0", Offset = "0x8031C0", VA = "0x8031C0")]
	static SkinsController()
	{
		TV = "tv";
		FINGERMAN = "fingerman";
	}
}
