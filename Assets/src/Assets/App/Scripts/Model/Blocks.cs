/*
 * Groups the block catalog into three string-keyed dictionaries: prefabs and blocks both hold
 * Block entries, while materials hold Mat entries.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F1")]
	[Serializable]
	public class Blocks
	{
		[Token(Token = "0x4000FEE")]
		[FieldOffset(Offset = "0x10")]
		public Dictionary<string, Block> prefabs;

		[Token(Token = "0x4000FEF")]
		[FieldOffset(Offset = "0x18")]
		public Dictionary<string, Mat> materials;

		[Token(Token = "0x4000FF0")]
		[FieldOffset(Offset = "0x20")]
		public Dictionary<string, Block> blocks;
	}
}
