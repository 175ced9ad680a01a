/// <summary>
/// Plain per-character record with no behaviour. Most fields match CharacterInfo's in name and
/// type, but it adds a BonusLayout reference and a tap flag and lacks name, text and prefab fields.
/// Nothing shown copies values between the two.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000B1")]
public class CharacterData
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000584")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public string mesh;
	[Il2CppDummyDll.Token(Token = "0x4000585")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public int floor;
	[Il2CppDummyDll.Token(Token = "0x4000586")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
	public CharacterBoost bonus;
	[Il2CppDummyDll.Token(Token = "0x4000587")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x20")]
	public BonusLayout layout;
	[Il2CppDummyDll.Token(Token = "0x4000588")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x28")]
	public int rank;
	[Il2CppDummyDll.Token(Token = "0x4000589")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x2C")]
	public bool tap;
	public bool merchandising;
	public bool plural;
	public string codeName;
	public int shardsPrice;
	public float cashPrice;
}
