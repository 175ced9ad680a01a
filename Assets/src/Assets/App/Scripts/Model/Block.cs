/*
 * Serializable description of one block kind: sound, group and material names, top and side
 * texture coordinates, chest and walkthrough flags, and an integer symmetry value.
 */
#nullable disable
using System;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F0")]
	[Serializable]
	public class Block
	{
		[Token(Token = "0x4000FE7")]
		[FieldOffset(Offset = "0x10")]
		public string sound;

		[Token(Token = "0x4000FE8")]
		[FieldOffset(Offset = "0x18")]
		public string group;

		/// <summary>
		/// Both bool flags default to false when the loaded data leaves them out.
		/// </summary>
		[Token(Token = "0x4000FE9")]
		[FieldOffset(Offset = "0x20")]
		public bool chest;

		/// <summary>
		/// TextureParam is a class, so this field is null until something assigns it.
		/// </summary>
		[Token(Token = "0x4000FEA")]
		[FieldOffset(Offset = "0x28")]
		public TextureParam texture;

		[Token(Token = "0x4000FEB")]
		[FieldOffset(Offset = "0x30")]
		public bool walkthrough;

		[Token(Token = "0x4000FEC")]
		[FieldOffset(Offset = "0x38")]
		public string material;

		[Token(Token = "0x4000FED")]
		[FieldOffset(Offset = "0x40")]
		public int symmetry;

		/// <summary>
		/// The kinds of NPC rooms.
		/// </summary>
		public enum Element
		{
			COW,
			CAT
		}
	}
}
