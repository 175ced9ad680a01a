/*
 * Value type holding one integer u,v pair; copies are independent and the default is (0,0).
 */
#nullable disable
using System;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F4")]
	[Serializable]
	public struct TextureCoordinates
	{
		[Token(Token = "0x4000FF5")]
		[FieldOffset(Offset = "0x0")]
		public int u;

		[Token(Token = "0x4000FF6")]
		[FieldOffset(Offset = "0x4")]
		public int v;
	}
}
