/*
 * Struct wrapping a single CharacterInfo value named info.
 */
#nullable disable
using Il2CppDummyDll;

[Token(Token = "0x20000B4")]
public struct TapChallengeCharacter
{
	[Token(Token = "0x4000593")]
	[FieldOffset(Offset = "0x0")]
	public CharacterInfo info;
}
