/*
 * Kinds of block models, from BLOCK at zero to TRANSLUCENT at six; MeshBlock stores one of these
 * as its type, and a default value is BLOCK.
 */
#nullable disable
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002FB")]
	public enum BlockModelType
	{
		[Token(Token = "0x4001010")]
		BLOCK,
		[Token(Token = "0x4001011")]
		CUSTOM,
		[Token(Token = "0x4001012")]
		NPC,
		[Token(Token = "0x4001013")]
		DOOR,
		[Token(Token = "0x4001014")]
		PAINTING,
		[Token(Token = "0x4001015")]
		CHEST,
		[Token(Token = "0x4001016")]
		TRANSLUCENT
	}
}
