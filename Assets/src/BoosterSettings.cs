/// <summary>
/// Value pair of an int index and a long value, copied whole on each assignment.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000D4")]
public struct BoosterSettings
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000637")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x0")]
	public int index;
	[Il2CppDummyDll.Token(Token = "0x4000638")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
	public long value;
}
