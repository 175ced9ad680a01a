/*
 * Three balance modes; OLD is zero and so the default, then OLD_BUY and NEW.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002EB")]
	public enum BalanceType
	{
		[Token(Token = "0x4000FCD")]
		OLD,
		[Token(Token = "0x4000FCE")]
		OLD_BUY,
		[Token(Token = "0x4000FCF")]
		NEW
	}
}
