/*
 * Checks the characters menu, the milestone map, and the landmark and milestone popups through
 * clicks on a running game. Tests set gems, floors or claimed milestones directly on the settings.
 * Where the game must load that state, they save and restart from Application.persistentDataPath.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MapAndCharactersTests
{
    static GameController Start(string data = null) => TestGame.Start(data, 3);

    static string Text(string name) => Player.Find(name).GetComponent<TMPro.TMP_Text>().text;

    static string Sprite(string name) => Player.Find(name).GetComponent<UnityEngine.UI.Image>().sprite?.name;

    [Fact]
    public void CharactersAreListedChosenAndBoughtWithGems()
    {
        var game = Start();
        game.hard = 100;
        Player.Click("CharactersButton");
        // Paid characters show a gem sprite and a price. The builder has an empty price, is chosen
        // with one click and shows no buy button.
        Assert.Equal("<sprite=32> 50", Text("CharactersMenu/Content/cat/Price"));
        Assert.Equal("", Text("CharactersMenu/Content/builder/Price"));

        Player.Click("CharactersMenu/Content/builder");
        Assert.Equal("builder", game.settings.locations[0].character);
        Assert.Null(Player.Find("BuyButton(Clone)"));

        // Selecting a character that is not owned only shows its description; the current
        // character stays until the buy button is clicked.
        Player.Click("CharactersMenu/Content/cat");
        Assert.Equal("Brings more coins.", Text("CharactersMenu/Description"));
        Assert.Equal("builder", game.settings.locations[0].character);
        Player.Click("BuyButton(Clone)");
        Player.Frames(2);
        // Buying the cat takes its 50 from the 100 gems and selects it.
        Assert.Equal(50, (int)game.hard);
        Assert.Equal("cat", game.settings.locations[0].character);
        Assert.True(CharacterManager.HasCollected("cat"));
        Assert.Null(Player.Find("BuyButton(Clone)"));

        Player.Click("CharactersMenu/Close");
        Assert.Null(Player.Find("CharactersMenu"));

        // After a restart the menu opens on the cat's description, so the purchase and choice were
        // saved.
        Start(Application.persistentDataPath);
        Player.Click("CharactersButton");
        Assert.Equal("Brings more coins.", Text("CharactersMenu/Description"));
    }

    [Fact]
    public void TooFewGemsAreRefusedAndTheStoreIsAskedFor()
    {
        var game = Start();
        game.hard = 299;
        Player.Click("CharactersButton");
        Player.Click("CharactersMenu/Content/robot");
        // With 299 gems the robot costs more than is held, so nothing is spent or chosen and the
        // store is pushed onto the UI stack.
        Player.Click("BuyButton(Clone)");
        Assert.Equal(299, (int)game.hard);
        Assert.False(CharacterManager.HasCollected("robot"));
        Assert.Null(game.settings.locations[0].character);
        Assert.Equal(UIController.UIStates.STORE, UIController.Instance.Stack.Peek());
    }

    [Fact]
    public void TheMapOpensAtTheCurrentMilestoneAndShowsWhatIsDone()
    {
        var game = Start();
        string data = Application.persistentDataPath;
        // Milestone 0 as claimed and 310 built floors are saved and reloaded, so the map opens
        // from that state.
        game.settings.milestones.Add(0);
        game.settings.floors.AddRange(Array.ConvertAll(new int[310], _ => 1));
        Local.SaveSettings(game);
        Start(data);

        Player.Click("MapButton");
        Player.Wait(1f);
        // Paths already done are sky blue and later ones gray. The map slides to 0, and its
        // content scrolls to -400.
        Assert.Contains("Map/Content/Path1 color=" + Complement.SkyBlue, Player.Scene());
        Assert.Contains("Map/Content/Path4 color=" + Complement.Gray, Player.Scene());
        Assert.Equal(0f, Player.Find("UIController(Clone)/Map").GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal(-400f, Player.Find("Map/Content").GetComponent<RectTransform>().anchoredPosition.y);
        var items = Player.Find("Map/Content").GetComponentsInChildren<MapMilestoneItem>();
        // The first milestone is completed, the second current and the third default, and the
        // third shows the off icon.
        Assert.Equal(new[] { MapMilestoneItem.State.Completed, MapMilestoneItem.State.Current, MapMilestoneItem.State.Default }, Array.ConvertAll(items, i => i.state));
        Assert.Equal("UI/milestone_off", items[2].GetComponentsInChildren<UnityEngine.UI.Image>()[1].sprite.name);
        // While disabled, the moon entry shows its requirement of 50 floors.
        Assert.Contains("Map/Content/Moon/Disabled text=\"50 floors\"", Player.Scene());

        Player.Click("Map/Back");
        Player.Wait(1f);
        // Back slides the map down to -2835.
        Assert.Equal(-2835f, Player.Find("UIController(Clone)/Map").GetComponent<RectTransform>().anchoredPosition.y);
    }

    [Fact]
    public void EarlyInTheGameTheMapComesBackAfterBack()
    {
        Start();
        // Opening and going back twice checks that the map still slides in the second time.
        for (int i = 0; i < 2; i++)
        {
            Player.Click("MapButton");
            Player.Wait(1f);
            Assert.Equal(0f, Player.Find("UIController(Clone)/Map").GetComponent<RectTransform>().anchoredPosition.y);
            Player.Click("Map/Back");
            Player.Wait(1f);
        }
    }

    [Fact]
    public void AReachedLandmarkAndMilestoneShowAndPayOnce()
    {
        var game = Start();
        UnityEngine.Object.FindObjectOfType<EcoSingletone>().enabled = false;
        // Five floors reach Pisa, which pays 20 at once. The landmark icon stays at scale 0 while
        // the popup shows and grows to 1 after it closes.
        game.settings.floors.AddRange(new[] { 1, 1, 1, 1, 1 });
        Player.Wait(0.6f);
        Assert.Equal("Pisa", Text("MilestonePopup/LandmarkTexts/Name"));
        Assert.Equal(20d, (double)game.settings.locations[0].points);
        Assert.Equal(Vector3.zero, UIController.Instance.globalProgress.LandmarkIcon.localScale);
        Player.Click("MilestonePopup/Close");
        Player.Wait(1f);
        Assert.Null(Player.Find("MilestonePopup"));
        Assert.Equal(Vector3.one, UIController.Instance.globalProgress.LandmarkIcon.localScale);

        // Eleven floors reach the next milestone, which pays 50 on claim for 70 in total. After
        // that the second map item is current and shows its indicator.
        game.settings.floors.AddRange(new[] { 1, 1, 1, 1, 1, 1 });
        Player.Frames(2);
        Assert.Equal("50", Text("MilestonePopup/Coins"));
        Assert.Equal("Above the clouds\nThe tower reaches the clouds.", Text("MilestonePopup/Reward"));
        Player.Click("MilestonePopup/Claim");
        Player.Wait(0.6f);
        Assert.Equal(70d, (double)game.settings.locations[0].points);
        Assert.Null(Player.Find("MilestonePopup"));
        var items = Player.Find("UIController(Clone)").GetComponentsInChildren<MapMilestoneItem>(true);
        Assert.Equal((MapMilestoneItem.State.Current, true, false), (items[1].state, items[1].indicator.activeSelf, items[0].indicator.activeSelf));

        // The progress button previews the 100-coin milestone. Claiming it before it is reached
        // pays nothing and adds no claim.
        Player.Click("UIController(Clone)/GlobalProgress");
        Assert.Equal("100", Text("MilestonePopup/Coins"));
        Player.Click("MilestonePopup/Claim");
        Assert.Equal(70d, (double)game.settings.locations[0].points);
        Assert.Equal(new[] { 0 }, game.settings.milestones);
        Player.Wait(0.6f);
        // Fourteen more floors make 25, and the claim then pays the 100, for 170 in total.
        game.settings.floors.AddRange(System.Linq.Enumerable.Repeat(1, 14));
        Player.Frames(2);
        Player.Click("MilestonePopup/Claim");
        Assert.Equal(170d, (double)game.settings.locations[0].points);
    }

    [Fact]
    public void APopupClosedWithoutItsButtonAndShownAgainCallsBackOnceForAClick()
    {
        var game = Start();
        var popup = UnityEngine.Object.FindObjectOfType<MilestoneLandmarkPopup>(true);
        int clicks = 0;
        // The first show is closed with Close rather than Claim. Both callbacks count into the
        // same variable, so a total of 1 after the claim means only one of them ran.
        popup.Show(game.milestones[0], position => clicks++, null);
        Player.Click("MilestonePopup/Close");
        Player.Wait(1f);
        popup.Show(game.milestones[0], position => clicks++, null);
        Player.Click("MilestonePopup/Claim");
        Assert.Equal(1, clicks);
    }
}
