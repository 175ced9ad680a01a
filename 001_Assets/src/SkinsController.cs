using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Holds NPC, hat and layout skin materials for the current location.
/// </summary>
[Token(Token = "0x200004E")]
public class SkinsController : MonoBehaviour
{
	/// <summary>
	/// Static, so every SkinsController shares one value per field.
	/// </summary>
	[Token(Token = "0x40002AC")]
	[FieldOffset(Offset = "0x0")]
	public static string TV;

	[Token(Token = "0x40002AD")]
	[FieldOffset(Offset = "0x8")]
	public static string FINGERMAN;

	/// <summary>
	/// Two-level lookup: first by NPC type, then by skin name, so the same name can mean different
	/// materials for different types.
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

	/// <summary>
	/// Tracks which location's skins are loaded.
	/// </summary>
	[Token(Token = "0x40002B1")]
	[FieldOffset(Offset = "0x30")]
	private int location;

	[Token(Token = "0x6000236")]
	[Address(RVA = "0x802294", Offset = "0x802294", VA = "0x802294")]
	private void Awake()
	{
		return;
	}

	[Token(Token = "0x6000237")]
	[Address(RVA = "0x802310", Offset = "0x802310", VA = "0x802310")]
	private void ClearAllSkins()
	{
		return;
	}

	[Token(Token = "0x6000238")]
	[Address(RVA = "0x8022EC", Offset = "0x8022EC", VA = "0x8022EC")]
	private void LoadAllSkins()
	{
		return;
	}

	[Token(Token = "0x6000239")]
	[Address(RVA = "0x802470", Offset = "0x802470", VA = "0x802470")]
	public void LoadLocationSkins(int location)
	{
		return;
	}

	/// <summary>
	/// isUnlit defaults to false, so callers that leave it out load the lit variant.
	/// </summary>
	[Token(Token = "0x600023A")]
	[Address(RVA = "0x802758", Offset = "0x802758", VA = "0x802758")]
	private void LoadSkin(string name, int location, bool isUnlit = false)
	{
		return;
	}

	[Token(Token = "0x600023B")]
	[Address(RVA = "0x80292C", Offset = "0x80292C", VA = "0x80292C")]
	internal string[] GetForLayout(int index, string name)
	{
		return null;
	}

	[Token(Token = "0x600023C")]
	[Address(RVA = "0x802A28", Offset = "0x802A28", VA = "0x802A28")]
	public Material GetSkin(string name, Npc.NpcType type)
	{
		return null;
	}

	[Token(Token = "0x600023D")]
	[Address(RVA = "0x802CA4", Offset = "0x802CA4", VA = "0x802CA4")]
	public Material GetImposterSkin(string name)
	{
		return null;
	}

	[Token(Token = "0x600023E")]
	[Address(RVA = "0x802EF8", Offset = "0x802EF8", VA = "0x802EF8")]
	public Material GetImposterHatSkin()
	{
		return null;
	}

	/// <summary>
	/// Runs once, before the first use of the type, so the static fields are set before any
	/// instance reads them.
	/// </summary>
	[Token(Token = "0x6000240")]
	[Address(RVA = "0x8031C0", Offset = "0x8031C0", VA = "0x8031C0")]
	static SkinsController()
	{
	}
}
