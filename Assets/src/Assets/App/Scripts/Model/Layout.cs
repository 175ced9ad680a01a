using System;

namespace Assets.App.Scripts.Model
{
	/// <summary>
	/// The placed parts of a floor; each block's id indexes the palette the floor is built with.
	/// </summary>
	[Serializable]
	public class Layout
	{
		public BlockType[] stairs;

		public BlockType[] furniture;

		public BlockType[] innerWalls;

		public BlockType[] doors;
	}
}
