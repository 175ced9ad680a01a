/*
 * Eight states numbered zero to seven in declared order; the default value is HIDE.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002E7")]
	public enum CoinAnimationStep
	{
		[Token(Token = "0x4000FBE")]
		HIDE,
		[Token(Token = "0x4000FBF")]
		SHOW,
		[Token(Token = "0x4000FC0")]
		HIDING,
		ScaleUp,
		ShowTime,
		MoveUp,
		Disappear,
		EndAnimation
	}
}
