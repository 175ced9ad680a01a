/*
 * Two door sound choices, OPEN at zero and CLOSE at one.
 */
#nullable disable
using Il2CppDummyDll;

namespace Enums
{
	[Token(Token = "0x20002EA")]
	public enum DoorSound
	{
		[Token(Token = "0x4000FCA")]
		OPEN,
		[Token(Token = "0x4000FCB")]
		CLOSE
	}
}
