/// <summary>
/// Wraps one array of BonusLayout entries; the array starts null.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000AF")]
public class BonusLayouts
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000581")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public BonusLayout[] floors;
}
