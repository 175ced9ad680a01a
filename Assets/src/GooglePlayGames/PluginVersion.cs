/*
 * Plugin version values as compile-time constants, so code that reads them embeds the values when
 * it is built.
 */
#nullable disable
using Il2CppDummyDll;

namespace GooglePlayGames
{
	[Token(Token = "0x20001DF")]
	public class PluginVersion
	{
		[Token(Token = "0x4000D01")]
		public const int VersionInt = 4114;

		[Token(Token = "0x4000D02")]
		public const string VersionString = "0.10.12";

		[Token(Token = "0x4000D03")]
		public const string VersionKey = "01012";
	}
}
