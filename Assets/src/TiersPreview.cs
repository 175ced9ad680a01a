/*
 * Preview data keyed by string, where each Preview has main entries as an array and bonus entries
 * as a string map, alongside a loading array of strings.
 */
#nullable disable
using System.Collections.Generic;
using Il2CppDummyDll;

[Token(Token = "0x20000E0")]
public class TiersPreview
{
	[Token(Token = "0x4000685")]
	[FieldOffset(Offset = "0x10")]
	public Dictionary<string, Preview> preview;

	[Token(Token = "0x4000686")]
	[FieldOffset(Offset = "0x18")]
	public string[] loading;

	[Token(Token = "0x20000E1")]
	public class Preview
	{
		[Token(Token = "0x4000687")]
		[FieldOffset(Offset = "0x10")]
		public string[] main;

		/// <summary>
		/// Unlike Tier.bonus, which is an array, this bonus maps keys to strings.
		/// </summary>
		[Token(Token = "0x4000688")]
		[FieldOffset(Offset = "0x18")]
		public Dictionary<string, string> bonus;
	}
}
