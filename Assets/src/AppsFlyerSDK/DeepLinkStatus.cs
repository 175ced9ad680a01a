/*
 * Three outcomes of a deep link lookup, numbered zero to two, with ERROR last.
 */
#nullable disable
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	[Token(Token = "0x20002D6")]
	public enum DeepLinkStatus
	{
		[Token(Token = "0x4000F6E")]
		FOUND,
		[Token(Token = "0x4000F6F")]
		NOT_FOUND,
		[Token(Token = "0x4000F70")]
		ERROR
	}
}
