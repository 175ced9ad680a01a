/*
 * Checks saving and loading, location generation and switching, gem spending together with the
 * moon lock, and global progress. Each Start builds a new game. Tests that pass
 * Application.persistentDataPath restart from it to prove what was saved.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameStateTests
{
    static GameController Start(string data = null) => TestGame.Start(data, 3);

    static string Text(string name) => ((TMPro.TMP_Text)Player.Find(name).GetComponent<TMPro.TMP_Text>()).text;

    [Fact]
    public void SaveIsMadeChangedAndLoadedAgainAfterARestart()
    {
        var game = Start();
        string data = Application.persistentDataPath;
        // A save file exists as soon as the game has started.
        Assert.True(File.Exists(Path.Combine(data, "settings.json")));
        game.hard = 7;
        game.settings.locations[0].points = 12;
        game.TutorialStepDone(2);
        game.AddAndApplyPurchase("pack");
        Player.Wait(1f);

        game = Start(data);
        Assert.Equal(7, (int)game.hard);
        Assert.Equal(12d, (double)game.settings.locations[0].points);
        // Tutorial step 2 is stored as bit 1<<2 of a mask.
        Assert.Equal(1 << 2, game.settings.tutorialSteps);
        Assert.Contains("pack", game.settings.purchases);
        Assert.Equal("7", Text("UIController(Clone)/Gems"));
        Assert.Equal("12", Text("UIController(Clone)/Money"));
        game.hard = 8;
        // Quitting saves the latest gem count, so the next start reads 8.
        Player.Quit();
        Assert.Equal(8, (int)Start(data).hard);

        // A signed-in cloud save overrides the local one: its 9 gems win, and its null location
        // entries are filled, so obstacles exist.
        Cloud.SignIn("{\"hard\": 9, \"indexLocation\": 1, \"locations\": [null, null], \"purchases\": []}");
        game = Start(data);
        Cloud.SignOut();
        Assert.Equal(9, (int)game.hard);
        Assert.NotNull(game.settings.locations[0].obstacles);
    }

    [Fact]
    public void ANewLocationIsGeneratedAndChangingLocationSwitchesItsLook()
    {
        var game = Start();
        var record = game.settings.locations[0];
        Assert.NotNull(record.texture);
        Assert.InRange(game.settings.movementPoints.Length, 2, 4);
        Assert.InRange(record.obstacles.Length, 2, 4);
        Assert.True(record.obstacles[1].offset > record.obstacles[0].offset);
        Assert.NotNull(Player.Find("Location/EarthSky(Clone)"));
        // Waiting the sequence length divided by blocks per second, plus 1 s, lets the current
        // building finish before the switch.
        Player.Wait(Controller.sequence.GetSequenceLength() / Controller.levels.blocksPerSecond + 1);

        game.UnlockMoon();
        Player.Click("UIController(Clone)/Moon");
        // The moon's map has height 1, against 2 for the earth. The switch is written at once to
        // the saved lastLocation as well as in memory.
        Assert.Equal(1, Controller.levels.map.height);
        Assert.Equal(1, Local.GetSettings(null).lastLocation);
        Assert.Null(Player.Find("Location/EarthSky(Clone)"));
        Assert.NotNull(Player.Find("Location/MoonSky(Clone)"));
        Assert.Null(Player.Find("Location/Fog"));
        Assert.Equal(new Color(0.7f, 0.75f, 0.9f), Player.Find("Location/Light").GetComponent<Light>().color);
        Assert.Equal(1, game.settings.lastLocation);
        Player.Click("UIController(Clone)/Earth");
        Assert.Equal(2, Controller.levels.map.height);
    }

    [Fact]
    public void GemsAreSpentOnlyWhenEnoughAreHeldAndTheMoonStaysLockedUntilReached()
    {
        var game = Start();
        game.hard = 5;
        // Spending more than the balance returns false and leaves the balance unchanged. Spending
        // exactly the balance succeeds and leaves 0.
        Assert.False(game.MinusGems(6));
        Assert.Equal(5, (int)game.hard);
        Assert.True(game.MinusGems(5));
        Assert.Equal(0, (int)game.hard);

        Player.Click("UIController(Clone)/Moon");
        Assert.False(game.IsMoonUnlocked);
        // Clicking the locked moon still plays a click sound. Once 50 floors are built, the next
        // click unlocks it and shows the moon sky.
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => s.clip != null && s.clip.name.StartsWith("Sounds/click_"));
        for (int i = 0; i < 50; i++)
            game.settings.floors.Add(1);
        Player.Click("UIController(Clone)/Moon");
        Assert.True(game.IsMoonUnlocked);
        Assert.NotNull(Player.Find("Location/MoonSky(Clone)"));
    }

    [Fact]
    public void GlobalProgressCountsBuiltFloorsAndShowsTheMeanOfTheMilestones()
    {
        var game = Start();
        game.settings.floors.AddRange(new[] { 1, 0, 2, 3, 0, 1, 1, 2, 1, 1, 2, 3, 1 });
        var progress = game.GetGlobalProgress();
        // Eleven of the thirteen entries are nonzero, and those count as built floors.
        Assert.Equal(11, progress.Item1);
        // The first milestone counts as 1 and the others as 11/25 and 11/50. The mean is (1 + 0.44
        // + 0.22) / 3 ≈ 0.553, shown as 55%.
        Assert.Equal((1f + 11f / 25 + 11f / 50) / 3, progress.Item2, 4);
        Player.Wait(1f);
        Assert.Equal("55%", Text("GlobalProgress/text"));
        Player.Click("UIController(Clone)/GlobalProgress");
        Assert.Equal("50", Text("MilestonePopup/Coins"));
    }
}
