/*
 * A single start-up test: after ten frames GameRoot exists, every public static field of
 * Controller is set, and levels and sequence refer to the same object. Clicks report whether a
 * button was found. The assembly attribute turns off parallel runs, because the tests share static
 * state such as GameController.Instance.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void GameRootRegistersEveryControllerTheSceneListsThemAndAClickReachesTheGame()
    {
        TestGame.Start(frames: 10);

        Assert.NotNull(GameRoot.Instance);
        Assert.All(typeof(Controller).GetFields(BindingFlags.Public | BindingFlags.Static), f => Assert.NotNull(f.GetValue(null)));
        Assert.Same(Controller.levels.sequence, Controller.sequence);
        string scene = Player.Scene();
        Assert.Contains("GameRoot/LightController(Clone)", scene);
        Assert.Contains("GameRoot/UIController(Clone)/Gems", scene);

        Assert.True(Player.Click("SettingsButton"));
        Assert.Contains("UIController(Clone)/Settings", Player.Scene());
        Assert.False(Player.Click("NoSuchButton"));
    }
}
