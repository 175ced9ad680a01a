/*
 * Keeps two coordinate pairs, one for the top face and one for the side; as a class it can be null
 * wherever it is referenced.
 */
#nullable disable
using System;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F3")]
	[Serializable]
	public class TextureParam
	{
		[Token(Token = "0x4000FF3")]
		[FieldOffset(Offset = "0x10")]
		public TextureCoordinates top;

		[Token(Token = "0x4000FF4")]
		[FieldOffset(Offset = "0x18")]
		public TextureCoordinates side;
	}
}
