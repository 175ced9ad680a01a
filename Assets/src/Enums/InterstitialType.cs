/*
 * Five interstitial modes numbered zero to four; ALWAYS is zero and therefore the default.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002E6")]
	public enum InterstitialType
	{
		[Token(Token = "0x4000FB8")]
		ALWAYS,
		[Token(Token = "0x4000FB9")]
		ONLY_AFTER_WIN,
		[Token(Token = "0x4000FBA")]
		NO,
		[Token(Token = "0x4000FBB")]
		NO_ADS,
		[Token(Token = "0x4000FBC")]
		EVERYWHERE
	}
}
