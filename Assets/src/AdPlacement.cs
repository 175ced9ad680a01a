/// <summary>
/// Members carry explicit numbers, so the int value, not declaration order, identifies a placement.
/// Casting an int outside -1 to 11 gives an unnamed value, not an error.
/// </summary>
[Il2CppDummyDll.Token(Token = "0x20000AB")]
public enum AdPlacement : int
{
	// Fields
	None = -1,
	[Il2CppDummyDll.Token(Token = "0x4000564")]
	OFFLINE_PROGRESS = 0,
	[Il2CppDummyDll.Token(Token = "0x4000565")]
	SPEED_X4 = 1,
	[Il2CppDummyDll.Token(Token = "0x4000566")]
	DRONE = 2,
	[Il2CppDummyDll.Token(Token = "0x4000567")]
	BONUS_LEVEL = 3,
	[Il2CppDummyDll.Token(Token = "0x4000568")]
	HOLD_MANAGER = 4,
	[Il2CppDummyDll.Token(Token = "0x4000569")]
	ODD_FLOOR = 5,
	[Il2CppDummyDll.Token(Token = "0x400056A")]
	TAP_CHALLENGE = 6,
	[Il2CppDummyDll.Token(Token = "0x400056B")]
	DOUBLE_MONEY = 7,
	[Il2CppDummyDll.Token(Token = "0x400056C")]
	EVERYWHERE = 8,
	[Il2CppDummyDll.Token(Token = "0x400056D")]
	FREE_GEMS = 9,
	[Il2CppDummyDll.Token(Token = "0x400056E")]
	FAST_UPGRADE = 10,
	[Il2CppDummyDll.Token(Token = "0x400056F")]
	BEFORE_10_FLOOR = 11,
}
