/*
 * Two bonus floor kinds plus NONE, which sits last at value two, so a default value is CAKE.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002EC")]
	public enum BONUS_FLOOR_TYPE
	{
		[Token(Token = "0x4000FD1")]
		CAKE,
		[Token(Token = "0x4000FD2")]
		MUSHROOM,
		[Token(Token = "0x4000FD3")]
		NONE
	}
}
