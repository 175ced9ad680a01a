/*
 * Steps numbered zero to three, with NONE first so that a default value means no step.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002E9")]
	public enum Coin2AnimationStep
	{
		[Token(Token = "0x4000FC5")]
		NONE,
		[Token(Token = "0x4000FC6")]
		BOUNCE,
		[Token(Token = "0x4000FC7")]
		TIME_GAP,
		[Token(Token = "0x4000FC8")]
		FLEW
	}
}
