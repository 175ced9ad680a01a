/*
 * Container for text tables, mostly string-keyed dictionaries plus several plain string arrays;
 * only the two milestone tables use integer keys, and tiers and cases nest a second dictionary
 * under each outer key.
 */
#nullable disable
using System.Collections.Generic;
using Il2CppDummyDll;

[Token(Token = "0x20000DE")]
public class StringsMap
{
	[Token(Token = "0x4000674")]
	[FieldOffset(Offset = "0x10")]
	public Dictionary<string, string> layouts;

	[Token(Token = "0x4000675")]
	[FieldOffset(Offset = "0x18")]
	public Dictionary<string, Dictionary<string, string>> tiers;

	[Token(Token = "0x4000676")]
	[FieldOffset(Offset = "0x20")]
	public string[] descriptions;

	[Token(Token = "0x4000677")]
	[FieldOffset(Offset = "0x28")]
	public string[] types;

	[Token(Token = "0x4000678")]
	[FieldOffset(Offset = "0x30")]
	public string[] types_short;

	[Token(Token = "0x4000679")]
	[FieldOffset(Offset = "0x38")]
	public Dictionary<int, string> milestone_name;

	[Token(Token = "0x400067A")]
	[FieldOffset(Offset = "0x40")]
	public Dictionary<int, string> milestone_description;

	[Token(Token = "0x400067B")]
	[FieldOffset(Offset = "0x48")]
	public string[] ranks;

	[Token(Token = "0x400067C")]
	[FieldOffset(Offset = "0x50")]
	public Dictionary<string, string> characters_name;

	[Token(Token = "0x400067D")]
	[FieldOffset(Offset = "0x58")]
	public Dictionary<string, string> characters_description;

	[Token(Token = "0x400067E")]
	[FieldOffset(Offset = "0x60")]
	public Dictionary<string, string> ui;

	/// <summary>
	/// Each key maps to an array of strings rather than to one string.
	/// </summary>
	[Token(Token = "0x400067F")]
	[FieldOffset(Offset = "0x68")]
	public Dictionary<string, string[]> plurals;

	/// <summary>
	/// Reading a value takes two lookups, outer key then inner key; the dictionary indexer throws
	/// if either key is missing, while TryGetValue does not.
	/// </summary>
	[Token(Token = "0x4000680")]
	[FieldOffset(Offset = "0x70")]
	public Dictionary<string, Dictionary<string, string>> cases;
}
