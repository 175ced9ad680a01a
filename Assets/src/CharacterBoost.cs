/// <summary>
/// Five boost kinds numbered 0 to 4; CharacterData and CharacterInfo each store one in bonus, which
/// defaults to GLOBAL_SPEED_BOOST.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000B6")]
public enum CharacterBoost : int
{
	// Fields
	[Il2CppDummyDll.Token(Token = "0x4000596")]
	GLOBAL_SPEED_BOOST = 0,
	[Il2CppDummyDll.Token(Token = "0x4000597")]
	SPEED_BOOST = 1,
	[Il2CppDummyDll.Token(Token = "0x4000598")]
	MONEY_BOOST = 2,
	[Il2CppDummyDll.Token(Token = "0x4000599")]
	HARD_CURRENCY = 3,
	[Il2CppDummyDll.Token(Token = "0x400059A")]
	SOFT_CURRENCY = 4,
}
