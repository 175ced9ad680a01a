/*
 * Task kinds numbered zero (TUTORIAL) to thirteen (LANDMARK_OR_MILESTONE); if values are stored as
 * numbers, the order matters and new kinds belong at the end.
 */
#nullable disable
using Il2CppDummyDll;

[Token(Token = "0x20000DB")]
public enum TaskType
{
	[Token(Token = "0x4000652")]
	TUTORIAL,
	[Token(Token = "0x4000653")]
	FLOOR,
	[Token(Token = "0x4000654")]
	MONEY,
	[Token(Token = "0x4000655")]
	RESOURCES,
	[Token(Token = "0x4000656")]
	CHARACTER,
	[Token(Token = "0x4000657")]
	DRONE,
	[Token(Token = "0x4000658")]
	TIER,
	[Token(Token = "0x4000659")]
	SPEED_X4,
	[Token(Token = "0x400065A")]
	TAP,
	[Token(Token = "0x400065B")]
	NEW_TYPE,
	/// <summary>
	/// Stays at ten; removing it would move the three kinds after it down by one.
	/// </summary>
	[Token(Token = "0x400065C")]
	LANDMARK_OR_MILESTONE_OLD,
	[Token(Token = "0x400065D")]
	BONUS_FLOOR,
	[Token(Token = "0x400065E")]
	FLOORS_COUNT,
	[Token(Token = "0x400065F")]
	LANDMARK_OR_MILESTONE
}
