/*
 * Records where an upgrade came from: FAST at zero or UPGRADES_MENU at one.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002E4")]
	public enum UpgradeSource
	{
		[Token(Token = "0x4000FAF")]
		FAST,
		[Token(Token = "0x4000FB0")]
		UPGRADES_MENU
	}
}
