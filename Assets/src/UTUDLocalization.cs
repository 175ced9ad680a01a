/*
 * Serializable pair of a Code string and its LocalizedText, both null until assigned.
 */
#nullable disable
using Il2CppDummyDll;

[Token(Token = "0x20001BD")]
[System.Serializable]
public class UTUDLocalization
{
	[Token(Token = "0x4000C77")]
	[FieldOffset(Offset = "0x10")]
	public string Code;

	[Token(Token = "0x4000C78")]
	[FieldOffset(Offset = "0x18")]
	public string LocalizedText;
}
