/*
 * Material entry with a sound name and one coordinate pair, unlike Block, which keeps separate top
 * and side pairs.
 */
#nullable disable
using System;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F2")]
	[Serializable]
	public class Mat
	{
		[Token(Token = "0x4000FF1")]
		[FieldOffset(Offset = "0x10")]
		public string sound;

		/// <summary>
		/// TextureCoordinates is a struct, so this field is never null and defaults to (0,0).
		/// </summary>
		[Token(Token = "0x4000FF2")]
		[FieldOffset(Offset = "0x18")]
		public TextureCoordinates texture;
	}
}
