/*
 * Holds an order array of strings and a dictionary of Tier entries, each with main and bonus
 * string arrays.
 */
#nullable disable
using System.Collections.Generic;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F6")]
	public class Palettes
	{
		[Token(Token = "0x4001000")]
		[FieldOffset(Offset = "0x10")]
		public string[] order;

		[Token(Token = "0x4001001")]
		[FieldOffset(Offset = "0x18")]
		public Dictionary<string, Tier> tiers;
	}
}
