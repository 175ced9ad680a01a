/*
 * Holds two string arrays, main and bonus, both null until assigned.
 */
#nullable disable
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F7")]
	public class Tier
	{
		[Token(Token = "0x4001002")]
		[FieldOffset(Offset = "0x10")]
		public string[] main;

		[Token(Token = "0x4001003")]
		[FieldOffset(Offset = "0x18")]
		public string[] bonus;
	}
}
