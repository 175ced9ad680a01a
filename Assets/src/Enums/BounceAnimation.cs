/*
 * Animation states where NONE comes last at value two, so the default is FALLING.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002E8")]
	public enum BounceAnimation
	{
		[Token(Token = "0x4000FC2")]
		FALLING,
		[Token(Token = "0x4000FC3")]
		BOUNCE,
		NONE
	}
}
