/*
 * Tags which path added an item to a queue, with five sources numbered from zero (FAST) to four
 * (CONTINUOUS_QUEUE).
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002E5")]
	public enum AddToQueueSource
	{
		[Token(Token = "0x4000FB2")]
		FAST,
		[Token(Token = "0x4000FB3")]
		FAST_UPGRADE,
		[Token(Token = "0x4000FB4")]
		BUILD_MENU,
		[Token(Token = "0x4000FB5")]
		HOLD_MANAGER,
		[Token(Token = "0x4000FB6")]
		CONTINUOUS_QUEUE
	}
}
