/// <summary>
/// info is null until assigned, so check it before reading info.name.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000B0")]
public class Character
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000582")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public ManagedInt level;
	[Il2CppDummyDll.Token(Token = "0x4000583")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public CharacterInfo info;
}
