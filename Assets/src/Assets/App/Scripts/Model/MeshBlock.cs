/*
 * Runtime form of a block: it carries the sound, texture, walkthrough, chest and symmetry values
 * found in Block, and adds a built Mesh, a BlockModelType, a BlockGroup in place of Block's group
 * string, a GameObject and an integer id.
 */
#nullable disable
using UnityEngine;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002EF")]
	public class MeshBlock
	{
		/// <summary>
		/// Defaults to BLOCK, value zero, when not set.
		/// </summary>
		[Token(Token = "0x4000FDF")]
		[FieldOffset(Offset = "0x10")]
		public BlockModelType type;

		[Token(Token = "0x4000FE0")]
		[FieldOffset(Offset = "0x18")]
		public Mesh mesh;

		[Token(Token = "0x4000FE1")]
		[FieldOffset(Offset = "0x20")]
		public string sound;

		[Token(Token = "0x4000FE2")]
		[FieldOffset(Offset = "0x28")]
		public BlockGroup group;

		[Token(Token = "0x4000FE3")]
		[FieldOffset(Offset = "0x30")]
		public TextureParam texture;

		[Token(Token = "0x4000FE4")]
		[FieldOffset(Offset = "0x38")]
		public bool walkthrough;

		[Token(Token = "0x4000FE5")]
		[FieldOffset(Offset = "0x39")]
		public bool chest;

		[Token(Token = "0x4000FE6")]
		[FieldOffset(Offset = "0x3C")]
		public int symmetry;

		public GameObject obj;
		public int id;
	}
}
