namespace Assets.App.Scripts.Core
{
    public static class Utils
    {
        public static int[,] Copy(int[,] grid)
        {
            return (int[,])grid.Clone();
        }

        /// <summary>
        /// A whole number from min to max, both included.
        /// </summary>
        public static int RandomRange(int min, int max)
        {
            return UnityEngine.Random.Range(min, max + 1);
        }
    }
}
