/*
 * Holds an order array of strings and a types dictionary from string keys to string lists; both
 * are null until assigned.
 */
#nullable disable
using System.Collections.Generic;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F9")]
	public class Layouts
	{
		[Token(Token = "0x4001005")]
		[FieldOffset(Offset = "0x10")]
		public string[] order;

		[Token(Token = "0x4001006")]
		[FieldOffset(Offset = "0x18")]
		public Dictionary<string, List<string>> types;
	}
}
