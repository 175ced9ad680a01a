/*
 * Serializable record of one floor: an array of wall values, a Layout and an integer 3D size.
 */
#nullable disable
using System;
using UnityEngine;
using Il2CppDummyDll;

namespace Assets.App.Scripts.Model
{
	[Token(Token = "0x20002ED")]
	[Serializable]
	public class Floor
	{
		[Token(Token = "0x4000FD4")]
		[FieldOffset(Offset = "0x10")]
		public int[] walls;

		[Token(Token = "0x4000FD5")]
		[FieldOffset(Offset = "0x18")]
		public Layout layout;

		/// <summary>
		/// size is a Vector3Int, so it is (0,0,0) until assigned rather than null.
		/// </summary>
		[Token(Token = "0x4000FD6")]
		[FieldOffset(Offset = "0x20")]
		public Vector3Int size;
	}
}
