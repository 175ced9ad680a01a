namespace Assets.App.Scripts.Core
{
    /// <summary>
    /// Walk maps for NpcController, in its cell codes (-2 blocked, 0 walkable).
    /// </summary>
    public class Grid2D
    {
        /// <summary>
        /// The map before any floor is built: one floor strip, 24 by 24 cells, all blocked.
        /// </summary>
        public static int[,] AllBlocked()
        {
            var map = new int[24, 24];
            for (int x = 0; x < map.GetLength(0); x++)
                for (int z = 0; z < map.GetLength(1); z++)
                    map[x, z] = -2;
            return map;
        }
    }
}
