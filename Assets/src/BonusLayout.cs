/// <summary>
/// Holds two strings, layout and palette, both null until set; the class does no parsing itself.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000AE")]
public class BonusLayout
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x400057F")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public string layout;
	[Il2CppDummyDll.Token(Token = "0x4000580")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public string palette;
}
