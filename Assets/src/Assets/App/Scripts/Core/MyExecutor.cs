using System.Collections.Generic;
using UnityEngine;

namespace Assets.App.Scripts.Core
{
    /// <summary>
    /// Keeps the cells that NPCs may not enter.
    /// </summary>
    public class MyExecutor
    {
        public List<Vector2> NotEnabled = new List<Vector2>();
    }
}
