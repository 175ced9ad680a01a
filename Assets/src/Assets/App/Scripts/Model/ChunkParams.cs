/*
 * An integer box in grid space given by two corners, from and to.
 */
#nullable disable
using UnityEngine;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002FC")]
	public class ChunkParams
	{
		[Token(Token = "0x4001017")]
		[FieldOffset(Offset = "0x10")]
		public Vector3Int from;

		/// <summary>
		/// Vector3Int is a value type, so both corners start at (0,0,0) rather than null.
		/// </summary>
		[Token(Token = "0x4001018")]
		[FieldOffset(Offset = "0x1C")]
		public Vector3Int to;
	}
}
