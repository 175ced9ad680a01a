/*
 * Wraps a single string array named palette, null until assigned.
 */
#nullable disable
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002F8")]
	public class Palette
	{
		[Token(Token = "0x4001004")]
		[FieldOffset(Offset = "0x10")]
		public string[] palette;
	}
}
