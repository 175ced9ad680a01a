/// <summary>
/// Value pair naming a character by string, with its level; name defaults to null.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000D3")]
public struct CharacterSettings
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000635")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x0")]
	public string name;
	[Il2CppDummyDll.Token(Token = "0x4000636")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
	public int level;
}
