/// <summary>
/// Unlike CharacterData, this class has no layout field. BonusFloorCharacter pairs it with a
/// BonusLayout instead.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000B2")]
public class CharacterInfo
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x400058A")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public string name;
	[Il2CppDummyDll.Token(Token = "0x400058B")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public int floor;
	/// <summary>
	/// An unset bonus reads as GLOBAL_SPEED_BOOST.
	/// </summary>
	[Il2CppDummyDll.Token(Token = "0x400058C")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
	public CharacterBoost bonus;
	[Il2CppDummyDll.Token(Token = "0x400058D")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x20")]
	public int rank;
	[Il2CppDummyDll.Token(Token = "0x400058E")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x28")]
	public string displayedName;
	[Il2CppDummyDll.Token(Token = "0x400058F")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x30")]
	public string description;
	[Il2CppDummyDll.Token(Token = "0x4000590")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x38")]
	public string mesh;
	/// <summary>
	/// The collection screen's data: the preview model (cat or human, both, the model index), the price in gems and in the store.
	/// </summary>
	public bool merchandising;
	public bool plural;
	public string codeName;
	public int shardsPrice;
	public float cashPrice;
	public UnityEngine.GameObject prefab;
	public System.Collections.Generic.List<CharacterLevelInfo> SubInformation;
	public UnityEngine.AudioClip Boom;
	public string Name => name;
}
