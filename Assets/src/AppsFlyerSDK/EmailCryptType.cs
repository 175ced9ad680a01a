/*
 * Chooses whether emails are sent unhashed (value zero, the default) or as SHA-256 hashes.
 */
#nullable disable
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	[Token(Token = "0x20002D2")]
	public enum EmailCryptType
	{
		[Token(Token = "0x4000F65")]
		EmailCryptTypeNone,
		[Token(Token = "0x4000F66")]
		EmailCryptTypeSHA256
	}
}
