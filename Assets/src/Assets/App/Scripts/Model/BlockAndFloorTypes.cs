/*
 * Plain data holders for blocks and floors, with no behaviour of their own. BlockType holds eight
 * ints and one string. BlockInfo wraps one BlockType together with a mesh reference, display
 * fields and a block sequence. FloorType groups one floor's parts, layout grids and counts.
 * BlockType and BlockInfo are structs, so they are copied whenever they are assigned or read out
 * of a list, while FloorType is a class shared by reference. Nothing here fills or checks the
 * fields; they start at zero, false or null until other code sets them.
 */
using System;

namespace Assets.App.Scripts.Model
{
	// Namespace: Assets.App.Scripts.Model
	[Il2CppDummyDll.Token(Token = "0x20002F5")]
	[global::System.Serializable]
	public struct BlockType
	{
		// Fields
		[Il2CppDummyDll.Token(Token = "0x4000FF7")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x0")]
		public int id;
		[Il2CppDummyDll.Token(Token = "0x4000FF8")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x4")]
		public int x;
		[Il2CppDummyDll.Token(Token = "0x4000FF9")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
		public int y;
		[Il2CppDummyDll.Token(Token = "0x4000FFA")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
		public int z;
		[Il2CppDummyDll.Token(Token = "0x4000FFB")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
		public int d;
		[Il2CppDummyDll.Token(Token = "0x4000FFC")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x14")]
		public int xs;
		[Il2CppDummyDll.Token(Token = "0x4000FFD")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
		public int zs;
		/// <summary>
		/// ys is declared after zs, so anything that relies on declaration order sees xs, zs, ys
		/// rather than xs, ys, zs.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000FFE")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
		public int ys;
		/// <summary>
		/// This is BlockType's only reference field, so it starts null, while the ints start at
		/// zero.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4000FFF")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x20")]
		public string i;
	}

	/// <summary>
	/// BlockInfo lacks the Serializable attribute that BlockType carries. Copying a BlockInfo
	/// copies parameters and the scalar fields, but block, mesh and the three collections stay
	/// shared references.
	/// </summary>
	[Il2CppDummyDll.Token(Token = "0x20002FA")]
	public struct BlockInfo
	{
		// Fields
		[Il2CppDummyDll.Token(Token = "0x4001007")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x0")]
		public Assets.App.Scripts.Model.MeshBlock block;
		/// <summary>
		/// This field is held by value, so changing parameters.x on a copied BlockInfo does not
		/// reach the original.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4001008")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
		public Assets.App.Scripts.Model.BlockType parameters;
		[Il2CppDummyDll.Token(Token = "0x4001009")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x30")]
		public string name;
		[Il2CppDummyDll.Token(Token = "0x400100A")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x38")]
		public bool yUp;
		[Il2CppDummyDll.Token(Token = "0x400100B")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x3C")]
		public int offset;
		[Il2CppDummyDll.Token(Token = "0x400100C")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x40")]
		public int mask;
		[Il2CppDummyDll.Token(Token = "0x400100D")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x44")]
		public int level;
		[Il2CppDummyDll.Token(Token = "0x400100E")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x48")]
		public UnityEngine.GameObject mesh;
		/// <summary>
		/// A floor's block sequence: the block addresses, each block's place and turn, and the
		/// hashes of the cells that are free whatever stands there.
		/// </summary>
		public global::System.Collections.Generic.List<string> list;
		/// <summary>
		/// Each entry is a named tuple read as entry.position and entry.rotateY. Tuples are values,
		/// so changing one means replacing that list entry.
		/// </summary>
		public global::System.Collections.Generic.List<(UnityEngine.Vector3Int position, float rotateY)> blocks;
		public int[] freeCellsHash;
	}

	/// <summary>
	/// FloorType is a class, so every holder of a floor sees the same fields. This includes the
	/// struct fields size, center, stairsOrigin and info, which can be changed in place through
	/// this reference.
	/// </summary>
	[Il2CppDummyDll.Token(Token = "0x20002FD")]
	public class FloorType
	{
		// Fields
		[Il2CppDummyDll.Token(Token = "0x4001019")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
		public Dict stairs;
		[Il2CppDummyDll.Token(Token = "0x400101A")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
		public Dict furniture;
		[Il2CppDummyDll.Token(Token = "0x400101B")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x20")]
		public Dict innerWalls;
		[Il2CppDummyDll.Token(Token = "0x400101C")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x28")]
		public Dict floor;
		[Il2CppDummyDll.Token(Token = "0x400101D")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x30")]
		public Dict doors;
		[Il2CppDummyDll.Token(Token = "0x400101E")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x38")]
		public Dict outerWalls;
		[Il2CppDummyDll.Token(Token = "0x400101F")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x40")]
		public Dict ceiling;
		[Il2CppDummyDll.Token(Token = "0x4001020")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x48")]
		private Dict _savedFloor;
		/// <summary>
		/// This is a list of structs, so bonus[i].level = 1 does not compile. Change a copy and
		/// store it back with bonus[i] = copy.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4001021")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x50")]
		public global::System.Collections.Generic.List<Assets.App.Scripts.Model.BlockInfo> bonus;
		[Il2CppDummyDll.Token(Token = "0x4001022")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x58")]
		public global::FloorSettings settings;
		[Il2CppDummyDll.Token(Token = "0x4001023")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x60")]
		public int index;
		[Il2CppDummyDll.Token(Token = "0x4001024")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x64")]
		public UnityEngine.Vector3Int size;
		/// <summary>
		/// A HashSet keeps each int once, and adding a value already present leaves the set
		/// unchanged. The spiral lists, by contrast, keep both order and duplicates.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4001025")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x70")]
		public global::System.Collections.Generic.HashSet<int> walls;
		[Il2CppDummyDll.Token(Token = "0x4001026")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x78")]
		public UnityEngine.Vector3Int center;
		/// <summary>
		/// This is a rectangular two-dimensional array, null until assigned. GetLength(0) and
		/// GetLength(1) give its two extents.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4001027")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x88")]
		public int[,] floorMap;
		[Il2CppDummyDll.Token(Token = "0x4001028")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x90")]
		public global::System.Collections.Generic.List<int> spiral;
		[Il2CppDummyDll.Token(Token = "0x4001029")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x98")]
		public global::System.Collections.Generic.List<int> outerWallsSpiral;
		[Il2CppDummyDll.Token(Token = "0x400102A")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xA0")]
		public int npcCount;
		[Il2CppDummyDll.Token(Token = "0x400102B")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xA4")]
		public int ceilCount;
		[Il2CppDummyDll.Token(Token = "0x400102C")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xA8")]
		public global::System.Collections.Generic.HashSet<int> stairsBlocks;
		[Il2CppDummyDll.Token(Token = "0x400102D")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xB0")]
		public int wallsCount;
		[Il2CppDummyDll.Token(Token = "0x400102E")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xB4")]
		public UnityEngine.Vector2Int stairsOrigin;
		[Il2CppDummyDll.Token(Token = "0x400102F")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xBC")]
		public int stairsX;
		[Il2CppDummyDll.Token(Token = "0x4001030")]
		[Il2CppDummyDll.FieldOffset(Offset = "0xC0")]
		public int stairsZ;
		/// <summary>
		/// Unlike the other fields, this one has no Token attribute. Because it is a struct field
		/// of a class, floor.info.level = 1 writes into this floor directly.
		/// </summary>
		public Assets.App.Scripts.Model.BlockInfo info;
	}
}
