using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the host does: a new engine run, GameRoot, then the first frames; the save lives in a folder of its own
/// unless the folder of an earlier run is given. Without reset, what the test has put in the scene stays. Random draws repeat from
/// run to run.
/// </summary>
static class TestGame
{
    public static GameController Start(string data = null, int frames = 1, bool reset = true)
    {
        if (reset)
            Engine.Reset();
        Application.persistentDataPath = data ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid());
        UnityEngine.Random.InitState(1);
        new GameObject("GameRoot", typeof(GameRoot));
        Player.Frames(frames);
        return GameController.Instance;
    }
}
