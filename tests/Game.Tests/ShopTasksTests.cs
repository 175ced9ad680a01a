/*
 * Tests of the shop, tasks, tournament and tap challenge, driven by Player clicks and checked
 * mostly against Player.Scene(). That dump lists objects as path text="..." lines, so assertions
 * match on a UI path plus its text. Location is the first location's settings, whose points field
 * holds the coins that purchases and rewards change.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing.Default;
using Xunit;

public class ShopTasksTests
{
    static LocationSettings Location => GameController.Instance.settings.locations[0];

    [Fact]
    public void TheShopSellsForGemsAdsAndTheStoreAndRefusesTooFewGems()
    {
        Store.Reset();
        TestGame.Start(frames: 2);
        Object.FindObjectOfType<EcoSingletone>().enabled = false;
        Player.Click("ShopButton");
        Player.Wait(1f);
        Assert.Contains("Gems1/Text text=\"$0.99\"", Player.Scene());
        // With no gems, the coin pack is refused and points stay 0.
        Player.Click("Coins1/Buy");
        Assert.Equal(0, (double)Location.points);
        // The free-gems ad and the first booster each get eight seconds to finish before their
        // rewards are checked.
        Player.Click("Shop/freeGems");
        Player.Wait(8f);
        Player.Click("Booster1/Buy");
        Player.Wait(8f);
        Assert.Equal(10, (int)GameController.Instance.hard);
        Assert.Equal(1, GameController.Instance.settings.boosters[0].value);
        Assert.NotNull(GameController.Instance.settings.doubleMoney);
        // Once the gems have come in, the same coin pack succeeds and gives 1000 points.
        Player.Click("Coins1/Buy");
        Assert.Equal(1000, (double)Location.points);
        Store.Pays = true;
        // With the store paying, the first gem pack brings hard to 500 after the purchase wait.
        Player.Click("Gems1");
        Player.Wait(51f);
        Assert.Equal(500, (int)GameController.Instance.hard);
        int built = GameController.Instance.settings.floors.Count;
        // The floors pack adds four floors to the saved list.
        Player.Click("Floors1/Buy");
        Player.Frames(2);
        Assert.Equal(built + 4, GameController.Instance.settings.floors.Count);
        // A second speed booster is bought 20 seconds after the first; one second later both
        // timers read 59, so the count started again from a full minute.
        Player.Click("Booster2/Buy");
        Player.Wait(20f);
        Player.Click("Booster2/Buy");
        Player.Wait(1f);
        Assert.Contains("Speed/Timer text=\"59\"", Player.Scene());
        Assert.Contains("DoubleSpeedTimer/Text text=\"00:59\"", Player.Scene());
        // The bonus is 0.5 while the booster runs, and 0 once its minute is over, when double
        // speed is off as well.
        Assert.Equal(0.5f, GameController.Instance.GetBonus());
        Player.Wait(60f);
        Assert.Equal(0f, GameController.Instance.GetBonus());
        Assert.False(GameRoot.Instance.doubleSpeed.isEnabled);
        Player.Click("Shop/close");
        Player.Frames(1);
        Assert.DoesNotContain("Shop/Content", Player.Scene());
    }

    [Fact]
    public void ACompletedTaskShowsTheAlertAndToastAndIsClaimedForItsReward()
    {
        TestGame.Start(frames: 2);
        Player.Click("TasksButton");
        Player.Frames(1);
        // A goal of 1000 coins is shown as 1.00 k in both the title and the progress text.
        Assert.Contains("Task2/title text=\"Earn 1.00 k coins\"", Player.Scene());
        Assert.Contains("Task2/progressText text=\"0/1.00 k\"", Player.Scene());
        // Earning the goal shows the mission-completed toast and the alert on the tasks button
        // within one frame.
        GameController.Instance.money += 1000;
        Player.Frames(1);
        Assert.Contains("MissionCompleted/text text=\"Mission completed!\"", Player.Scene());
        Assert.Contains("TasksButton/Alert", Player.Scene());
        Player.Click("Tasks/close");
        Player.Click("TasksButton");
        // Claiming pays 5 gems, raises the goal to 2.00 k and clears the alert.
        Player.Click("Task2/Claim");
        Player.Frames(1);
        Assert.Equal(5, (int)GameController.Instance.hard);
        Assert.Contains("Task2/title text=\"Earn 2.00 k coins\"", Player.Scene());
        Assert.DoesNotContain("TasksButton/Alert", Player.Scene());
    }

    [Fact]
    public void TheEarnCoinsTaskCountsCoinsEarnedNotBoughtOrSpent()
    {
        TestGame.Start(frames: 2);
        GameController.Instance.hard = 10;
        // The slide command sets the challenge to five taps, so five taps win it.
        Player.Run("slide Taps 5");
        Player.Click("TapChallengeButton");
        for (int i = 0; i < 5; i++)
            Player.Tap(1, 1);
        Player.Click("Result/topButton");
        Player.Click("ShopButton");
        Player.Click("Coins1/Buy");
        Player.Click("Shop/close");
        Player.Click("FastBuild/Floor1/Visible/Build");
        Player.Click("TasksButton");
        // Of the 905 coins held after winning, buying and building, only the 5 won in the
        // challenge count toward the task.
        Assert.Equal(905d, (double)Location.points);
        Assert.Contains("Task2/progressText text=\"5/1.00 k\"", Player.Scene());
    }

    [Fact]
    public void ATaskNotYetCompleteCannotBeClaimed()
    {
        TestGame.Start(frames: 2);
        // Claim returns false for a task not yet done and pays nothing.
        Assert.False(Tasks.Claim(0));
        Assert.Equal(0, (int)GameController.Instance.hard);
    }

    [Fact]
    public void TheTournamentRatesThePlayerAmongTheLeaderboardAndPaysThePlaceAtItsEnd()
    {
        // The player signs in on a board where one other entry has 7.
        PlayGamesPlatform.SignIn("Player", GPGSIds.leaderboard_highest_towers, ("Ann", 7));
        TestGame.Start(frames: 0);
        // The end key is set after a zero-frame start, so the next frames see the tournament as
        // over.
        PlayerPrefs.SetInt("tournament_end", 1);
        Player.Frames(2);
        // The player is placed second and claiming pays 300 gems.
        Assert.Contains("TournamentWin/stripePlaceText text=\"2\"", Player.Scene());
        Player.Click("TournamentWin/Claim");
        Assert.Equal(300, (int)GameController.Instance.hard);
        Player.Click("TournamentButton");
        Player.Frames(1);
        string scene = Player.Scene();
        // The window then lists the other entry first and the player second, with a timer starting
        // with 2.
        Assert.Contains("TournamentButton/timer text=\"2", scene);
        Assert.Contains("Item1/name text=\"Ann\"", scene);
        Assert.Contains("Item2/name text=\"Player\"", scene);
        Player.Click("Tournament/Bottom");
        Assert.Contains("Prize1 text=\"+500 <sprite=32>\"", Player.Scene());
        Player.Click("Tournament/close");
        Assert.DoesNotContain("Tournament/Prizes", Player.Scene());
    }

    [Fact]
    public void TapsFillTheBarBeforeTheTimerForTheRewardAndTooFewLose()
    {
        TestGame.Start(frames: 2);
        // The challenge is set to five taps before it starts.
        Player.Run("slide Taps 5");
        Assert.Contains("tapsText text=\"5 taps\"", Player.Scene());
        Player.Click("TapChallengeButton");
        Player.Tap(1, 1);
        // After one of the five taps the fill is 60 units wide.
        Assert.Equal(60f, Player.Find("Progress/Fill").GetComponent<RectTransform>().sizeDelta.x);
        for (int i = 0; i < 4; i++)
            Player.Tap(1, 1);
        Assert.Contains("Result/topText text=\"You won!\"", Player.Scene());
        Player.Click("Result/topButton");
        Assert.True((double)Location.points > 0);
        Player.Click("TapChallengeButton");
        // A second run with no taps loses once the 11 seconds are over.
        Player.Wait(11f);
        Assert.Contains("Result/topText text=\"Tap faster!\"", Player.Scene());
    }
}
