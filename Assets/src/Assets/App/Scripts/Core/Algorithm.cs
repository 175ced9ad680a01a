using System.Collections.Generic;
using UnityEngine;

namespace Assets.App.Scripts.Core
{
    /// <summary>
    /// A* search on a walk map: 4 neighbours, each step costs 1, the heuristic is the Manhattan
    /// distance. Every cell above -2 can be entered (doors -1, walkable 0, room ids 2 and up).
    /// </summary>
    public class Algorithm
    {
        private const int BLOCKED = -2;

        public int[,] grid;

        public Algorithm(int[,] grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// path runs from the start cell to the end cell, both included, or is null when the end
        /// cannot be reached. Closed cells are marked blocked in grid, so callers restore grid
        /// before the next search.
        /// </summary>
        public void Path(Vector2 start, Vector2 end, out Vector2[] path)
        {
            path = null;
            var goal = new Vector2((int)end.x, (int)end.y);
            if (!IsOpen((int)start.x, (int)start.y) || !IsOpen((int)goal.x, (int)goal.y))
                return;

            var open = new List<Cell> { new Cell { position = new Vector2((int)start.x, (int)start.y), heuristic = Manhattan(start, goal) } };
            while (open.Count > 0)
            {
                var cell = open[0];
                foreach (var item in open)
                    if (item.f < cell.f)
                        cell = item;
                open.Remove(cell);

                if (cell.position == goal)
                {
                    var steps = new List<Vector2>();
                    for (var c = cell; c != null; c = c.parent)
                        steps.Insert(0, c.position);
                    path = steps.ToArray();
                    return;
                }

                int x = (int)cell.position.x, z = (int)cell.position.y;
                if (!IsOpen(x, z))
                    continue;
                grid[x, z] = BLOCKED;

                foreach (var next in new[] { new Vector2(x + 1, z), new Vector2(x - 1, z), new Vector2(x, z + 1), new Vector2(x, z - 1) })
                {
                    if (IsOpen((int)next.x, (int)next.y))
                        open.Add(new Cell { position = next, cost = cell.cost + 1, heuristic = Manhattan(next, goal), parent = cell });
                }
            }
        }

        private bool IsOpen(int x, int z)
        {
            return x >= 0 && z >= 0 && x < grid.GetLength(0) && z < grid.GetLength(1) && grid[x, z] > BLOCKED;
        }

        private static float Manhattan(Vector2 a, Vector2 b)
        {
            return Mathf.Abs(a.x - b.x) + Mathf.Abs(a.y - b.y);
        }
    }
}
