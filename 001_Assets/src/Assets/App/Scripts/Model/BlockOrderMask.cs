using UnityEngine;

namespace Assets.App.Scripts.Model
{
    /// <summary>
    /// Integer constants naming block positions in the build order, such as first, last, floor
    /// edges, bonus and stairs.
    /// </summary>
    public class BlockOrderMask
    {
        public static int LAST;
        public static int FLOOR_OR_CEILING;
        public static int FIRST;
        public static int FIRST_OF_THE_FLOOR;
        public static int LAST_OF_THE_FLOOR;
        public static int BONUS;
        public static int BONUS_CHEST;
        public static int STAIRS;
        public static int FIRST_OF_THE_OUTER_WALLS;
    }
}
