using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void GameRootCreatesTheGameObjectsAndTheSceneListsThem()
    {
        TestGame.Start(frames: 10);

        Assert.NotNull(GameRoot.Instance);
        Assert.NotNull(Object.FindObjectOfType<LightController>());
        Assert.Contains("GameRoot/LightController(Clone)", Player.Scene());
    }
}
