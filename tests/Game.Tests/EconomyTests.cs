/*
 * Drives the economy through the UI: building and unlocking floor types, fast upgrades, the double
 * block offer, offline and pause earnings, per-second income, the toast and the gems counter.
 * Start resets the ads and the game and then sets the current location's money. Away saves a
 * timestamp pushed back by the given seconds, together with a gem count, and restarts from that
 * save. Because Away restarts with Start(0, ...), the money is zero before each offline payout,
 * and the asserted ranges depend on that.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EconomyTests
{
    static GameController Start(double money = 0, string data = null)
    {
        MaxSdk.Reset();
        TestGame.Start(data, 2);
        Location.points = money;
        return GameController.Instance;
    }

    static LocationSettings Location => GameController.Instance.Location;

    /// <summary>Starts again after the given time away since the last save.</summary>
    static void Away(double seconds, int gems = 0, float wait = 2)
    {
        // Moving the saved timestamp back is what makes the restarted game count time away. The
        // save must happen before the restart reads it.
        Location.lastTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (long)seconds;
        GameController.Instance.settings.hard = gems;
        Local.SaveSettings(GameController.Instance);
        Start(0, Application.persistentDataPath);
        // The wait gives the offline screen time to show. A wait as short as 0.5 s leaves the ad
        // not yet loaded.
        Player.Wait(wait);
    }

    static string Text(string name) => Player.Find(name).GetComponent<TMPro.TMP_Text>().text;

    static int[] Queue => Object.FindObjectOfType<LevelsController>().queue.ToArray();

    [Fact]
    public void FastBuildShowsTheTypesThatFitBuildsAndPaysAndUnlocksTheNextType()
    {
        // With a width of 500 at start, no Floor3 card is visible. The width is set back before
        // any clicks.
        Screen.width = 500;
        Start(500);
        Screen.width = 1080;
        Assert.Null(Player.Find("Floor3/Visible"));
        Assert.Equal("Office 400", Text("Floor2/Visible/Label"));
        Player.Click("Floor1/Visible/Build");
        Player.Click("Floor2/Visible/Unlock");
        // The 500 covers the build at 100 and the Office unlock at 400, which leaves exactly 0.
        // Both land in the queue as types 0 and 1.
        Assert.Equal(0d, (double)Location.points);
        Assert.Equal(new[] { 0, 1 }, Queue);
        // One frame lets the Build button of the newly unlocked type appear.
        Player.Frames(1);
        Assert.Contains("Floor2/Visible/Build", Player.Scene());
        Assert.True(Location.floorTypes[1].isOpen);
    }

    [Fact]
    public void FastUpgradeShowsTheNextLevelAndAClickOrAHoldUpgradesAndPays()
    {
        Start(200);
        Player.Frames(60);
        Assert.Equal(("50", "Level 1", "Drop chance x1.12 Income x1.25"), (Text("fastUpgradeMoney"), Text("fastUpgradeLevel"), Text("fastUpgradeProfits")));
        Player.Click("FastUpgrade/Upgrade");
        Player.Hold("FastUpgrade/Upgrade", 1.5f);
        // Starting from 200, the level-1 price of 50 leaves 150. The hold adds a second upgrade
        // that leaves 78.5, so the pump reaches 2. The hold keeps trying, and the toast shows the
        // 34 still missing for the next price.
        Assert.Equal((2, 78.5d), ((int)Location.floorTypes[0].pump, (double)Location.points));
        Assert.Equal("Not enough money: 34 <sprite=0>", Text("NotEnough/text"));
    }

    [Fact]
    public void TooLittleMoneyBuildsAndUpgradesNothingAndShowsTheShortfall()
    {
        Start(90);
        Player.Click("Floor1/Visible/Build");
        // A build costs 100, so 90 is 10 short. With 45, the upgrade's price of 50 is 5 short.
        // Neither attempt changes the pump, the money or the queue.
        Assert.Equal("Not enough money: 10 <sprite=0>", Text("NotEnough/text"));
        Location.points = 45;
        Player.Click("FastUpgrade/Upgrade");
        Assert.Equal((0, 45d, 0), ((int)Location.floorTypes[0].pump, (double)Location.points, Queue.Length));
        Assert.Equal("Not enough money: 5 <sprite=0>", Text("NotEnough/text"));
    }

    [Fact]
    public void TheDoubleBlockOfferShowsPricesAndOneBlockAndAPaidPurchaseIsKept()
    {
        UnityEngine.Purchasing.Default.Store.Reset();
        Start();
        // The test store is set to pay here and reset after the purchase, so later tests start
        // with a fresh store.
        UnityEngine.Purchasing.Default.Store.Pays = true;
        Player.Click("DoubleBlockButton");
        Assert.Equal(("200", "3.20 k", "0.99 USD"), (Text("Item1/Price"), Text("Item3/Price"), Text("Item3/Label")));
        Assert.Single(Player.Scene().Split('\n'), line => line.Contains("Preview/"));
        Player.Click("X2/Buy");
        // The purchase completes within the 51-second wait, and afterwards the offer's block
        // preview is gone.
        Player.Wait(51);
        UnityEngine.Purchasing.Default.Store.Reset();
        Assert.Contains(InAppPurchases.DOUBLE_BLOCK, GameController.Instance.settings.purchases);
        Assert.Null(Player.Find("DoubleBlock/Blocks"));
    }

    [Fact]
    public void OfflineEarningsAreShownOnReturnAndAnAdPaysThemTimesThreeOrThePlainAmountBeforeItHasLoaded()
    {
        Start();
        Player.Click("Consent/Accept");
        // Half a second after the restart the ad has not loaded, so collectMult pays the plain
        // 3600 seconds' worth at 1 per second.
        Away(3600, 0, 0.5f);
        Player.Click("collectMult");
        Assert.InRange((double)Location.points, 3599, 3602);
        // With the default 2-second wait, the label offers 3.60 k times 3 and the dialog tints the
        // ambient light. Collecting pays about 10800 plus up to 6 from income during the waits,
        // closes the dialog and turns the light back to gray.
        Away(3600);
        Assert.Equal(("3.60 k X 3", new Color(1f, 0f, 0.8f)), (Text("Offline/earnedMult"), RenderSettings.ambientLight));
        Player.Click("collectMult");
        Player.Wait(5);
        Assert.InRange((double)Location.points, 3 * 3599, 3 * 3601 + 6);
        Assert.Equal((null, new Color(0.75f, 0.75f, 0.75f)), (Player.Find("Offline"), RenderSettings.ambientLight));
    }

    [Fact]
    public void ComingBackFromThePauseShowsAndPaysWhatWasEarnedWhileAway()
    {
        Start();
        Away(100);
        Player.Click("collect");
        Player.Wait(1);
        Player.Pause(true);
        // Pushing the saved timestamp back 600 s while paused makes the resume count 600 s away.
        // With about 100 from the first collect and a few seconds of income, the total lands
        // between 703 and 706.
        Location.lastTimestamp -= 600;
        Player.Pause(false);
        Assert.True(Player.Click("collect"));
        Player.Wait(1);
        Assert.InRange((double)Location.points, 703, 706);
    }

    [Fact]
    public void TheTowerEarnsItsIncomeEverySecondAndTheFastUpgradeRaisesIt()
    {
        Start(50);
        Player.Wait(10);
        // Income is 1 per second: 50 plus 10 s gives 60, and all of that is counted in earned.
        Assert.Equal((60d, 10d), ((double)Location.points, Location.earned));
        Player.Click("FastUpgrade/Upgrade");
        Player.Wait(10);
        // The upgrade spends 50, and the remaining 10 then grows by 1.25 per second for 10 s to
        // 22.5, which matches the Income x1.25 label.
        Assert.Equal(22.5d, (double)Location.points);
    }

    [Fact]
    public void OfflineEarningsForGemsAreRefusedWithTooFewAndTheToastAndThePlainAmountPaid()
    {
        Start();
        Away(100, 9);
        // With 9 gems the gem payout is refused and no gem is spent. The plain amount of about 100
        // is still paid.
        Player.Click("collectGems");
        Assert.Equal(("Not enough gems", 9), (Text("NotEnough/text"), (int)GameController.Instance.hard));
        Assert.InRange((double)Location.points, 99, 103);
        Away(100, 10);
        // With 10 gems, all ten are spent and about three times the 100 seconds' pay arrives.
        Player.Click("collectGems");
        Assert.Equal(0, (int)GameController.Instance.hard);
        Assert.InRange((double)Location.points, 299, 303);
    }

    [Fact]
    public void TheToastScalesInAndOutForAFullQueueAndPlaysAgain()
    {
        Start(1000);
        // Six builds at 100 each: the queue takes five for 500, and the sixth is refused with the
        // queue-full toast.
        for (int i = 0; i < 6; i++)
            Player.Click("Floor1/Visible/Build");
        Transform toast = Player.Find("NotEnough").transform;
        Assert.Equal(("The building queue is full", 5, 500d), (Text("NotEnough/text"), Queue.Length, (double)Location.points));
        Player.Wait(1);
        // The toast is fully grown after 1 s and back to 0 after another 1.5 s. A new refusal
        // grows it again; having 0.25 against a price of 50 is shown as 50 short.
        Assert.Equal(1f, toast.localScale.x, 3);
        Player.Wait(1.5f);
        Assert.Equal(0f, toast.localScale.x, 3);
        Location.points = 0.25;
        Player.Click("FastUpgrade/Upgrade");
        Player.Wait(1);
        Assert.Equal(("Not enough money: 50 <sprite=0>", 1f), (Text("NotEnough/text"), toast.localScale.x));
    }

    [Fact]
    public void TheGemsCounterShowsTheAmountAndPopsWhenItChanges()
    {
        var game = Start();
        Player.Wait(4);
        Assert.Null(Player.Find("GemsPop(Clone)"));
        // Changing the gem count updates the counter and spawns a pop near full scale, which is
        // gone 4 s later.
        game.hard = 7;
        Player.Frames(2);
        Assert.Equal("7", Text("Gems"));
        Assert.InRange(Player.Find("GemsPop(Clone)").transform.localScale.x, 0.9f, 1f);
        Player.Wait(4);
        Assert.Null(Player.Find("GemsPop(Clone)"));
    }
}
