/// <summary>
/// Pairs a CharacterInfo with a BonusLayout by reference; both fields stay null until code assigns
/// them.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000B3")]
public class BonusFloorCharacter
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000591")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public CharacterInfo info;
	[Il2CppDummyDll.Token(Token = "0x4000592")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public BonusLayout layout;
}
