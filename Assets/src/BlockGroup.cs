/// <summary>
/// Names five block groups with explicit int values 0 to 4; casting any other int gives an unnamed
/// value.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000AC")]
public enum BlockGroup : int
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000571")]
	SOLID = 0,
	[Il2CppDummyDll.Token(Token = "0x4000572")]
	DOOR = 1,
	[Il2CppDummyDll.Token(Token = "0x4000573")]
	FURNITURE = 2,
	[Il2CppDummyDll.Token(Token = "0x4000574")]
	TRANSLUCENT = 3,
	[Il2CppDummyDll.Token(Token = "0x4000575")]
	NPC = 4,
}
