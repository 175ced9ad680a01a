/*
 * Lists the reasons a deep link lookup can fail, numbered from zero in declared order.
 */
#nullable disable
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	[Token(Token = "0x20002D7")]
	public enum DeepLinkError
	{
		[Token(Token = "0x4000F72")]
		TIMEOUT,
		[Token(Token = "0x4000F73")]
		NETWORK,
		[Token(Token = "0x4000F74")]
		HTTP_STATUS_CODE,
		[Token(Token = "0x4000F75")]
		UNEXPECTED
	}
}
