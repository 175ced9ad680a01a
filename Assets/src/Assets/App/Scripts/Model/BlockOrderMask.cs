/*
 * Bit flags for a block's role in the build order; each is a distinct power of two, so they
 * combine with OR, e.g. FIRST | STAIRS gives 132.
 */
using UnityEngine;

namespace Assets.App.Scripts.Model
{
    public class BlockOrderMask
    {
        public static int LAST = 1;
        public static int FLOOR_OR_CEILING = 2;
        public static int FIRST = 4;
        public static int FIRST_OF_THE_FLOOR = 8;
        public static int LAST_OF_THE_FLOOR = 16;
        public static int BONUS = 32;
        public static int BONUS_CHEST = 64;
        public static int STAIRS = 128;
        public static int FIRST_OF_THE_OUTER_WALLS = 256;
    }
}
