/*
 * Tests the speed, double-money and hold boosts, the drone and the side buttons by running the
 * game for simulated seconds. The tests click and hold buttons, pause the app, restart from the
 * save and read the timers and the location's points. The income checks imply a base income of 1 a
 * second, multiplied by one plus the bonus: 10 s at a bonus of 0.5 earns 15, and 5 s at a bonus of
 * 1 earns 10.
 */
using UnityEngine;
using Xunit;

public class BoostTests
{
    static GameController Start(string data = null)
    {
        MaxSdk.Reset();
        TestGame.Start(data, 2);
        return GameController.Instance;
    }

    /// <summary>
    /// The null-conditional skips the whole chain, so a missing object gives null instead of
    /// throwing.
    /// </summary>
    static string Text(string name) => Player.Find(name)?.GetComponent<TMPro.TMP_Text>().text;

    static float Y(string name) => Player.Find(name).transform.position.y;

    /// <summary>The money earned in the given wait.</summary>
    static double Earned(float seconds)
    {
        LocationSettings location = GameController.Instance.Location;
        double money = location.points;
        Player.Wait(seconds);
        return location.points - money;
    }

    [Fact]
    public void SpeedPromoComesAfterTenSecondsAndTheWatchedAdGivesHalfABonusForAMinuteThatStandsStillInThePause()
    {
        var game = Start();
        Player.Wait(9f);
        Assert.Null(Player.Find("Speed"));
        Player.Wait(2f);
        Player.Click("Speed");
        Player.Wait(6f);
        Assert.Equal(0.5f, game.GetBonus());
        Assert.Contains("SPEED", game.activeFeatures);
        Assert.False(Player.Click("Speed"));
        // Seventy paused seconds leave the bonus on, and the timer then reads 00:58, so the minute
        // counts only unpaused time.
        Player.Pause(true);
        Player.Wait(70f);
        Assert.Equal(0.5f, game.GetBonus());
        Player.Pause(false);
        Assert.Equal("00:58", Text("DoubleSpeedTimer/Text"));
        // 10 s × 1.5 gives 15. The next 50 s bring the total past the 58 s left, so the bonus and
        // SPEED end.
        Assert.Equal(15d, Earned(10f));
        Player.Wait(50f);
        Assert.Equal(0f, game.GetBonus());
        Assert.Empty(game.activeFeatures);
    }

    [Fact]
    public void ADeclinedPromoGivesNoBonus()
    {
        var game = Start();
        Player.Wait(11f);
        Player.Click("Speed");
        Player.Wait(2f);
        MaxSdk.CloseAd();
        Player.Wait(1f);
        Assert.Equal(0f, game.GetBonus());
        Assert.True(Player.Click("Speed"));
    }

    [Fact]
    public void DoubleSpeedLabelCountsTheBoostDownInMinutesAndSecondsWhileTheTowerBuildsTwiceAsFastAndGoesAtTheEnd()
    {
        var game = Start();
        Player.Wait(11f);
        Player.Click("Speed");
        Player.Wait(6f);
        Assert.Equal("00:58", Text("DoubleSpeedTimer/Text"));
        int floors = game.settings.floors.Count;
        // 50 s take the timer from 00:58 to 00:08 while 14 to 20 floors are built. 10 more seconds
        // pass the end, and the label is removed.
        Player.Wait(50f);
        Assert.Equal("00:08", Text("DoubleSpeedTimer/Text"));
        Assert.InRange(game.settings.floors.Count - floors, 14, 20);
        Player.Wait(10f);
        Assert.Null(Player.Find("DoubleSpeedTimer"));
    }

    [Fact]
    public void DoubleMoneyPopupShowsTheBonusTheAdStartsTwoHoursThatDoubleTheIncomeKeptAcrossARestartAndTheButtonComesBackAtTheEnd()
    {
        Start();
        Player.Wait(1f);
        Player.Click("DoubleMoney");
        Assert.Equal("+ 100%", Text("DoubleMoneyPopup/Revenue"));
        Assert.Equal("2:00:00", Text("DoubleMoneyPopup/MaxTime"));
        Player.Click("DoubleMoneyPopup/Activate");
        Player.Wait(6f);
        Assert.Null(Player.Find("DoubleMoneyPopup"));
        Assert.StartsWith("1:59:5", Text("DoubleMoney/Timer"));
        Assert.Equal(10d, Earned(5f));

        var game = Start(Application.persistentDataPath);
        Player.Frames(1);
        Assert.StartsWith("1:59:5", Text("DoubleMoney/Timer"));
        // Each Frames step here advances 1800 s. Three steps take 5400 s from about 7190 s,
        // leaving about 1790 s, shown as 29:5x. Two more steps pass the end, the label reads x2
        // and the saved doubleMoney is cleared.
        Player.Frames(3, 1800f);
        Assert.Equal("29:5", Text("DoubleMoney/Timer").Substring(0, 4));
        Player.Frames(2, 1800f);
        Assert.Equal("x2", Text("DoubleMoney/Timer"));
        Assert.Null(game.settings.doubleMoney);
    }

    [Fact]
    public void DoubleMoneyActivatedAgainGoesBackToTwoHoursAlsoAfterMoreThanTwoHoursRun()
    {
        Start();
        DoubleMoneyFeature feature = GameRoot.Instance.doubleMoney;
        feature.Activate();
        Player.Frames(3, 1800f);
        feature.Activate();
        Player.Frames(2, 1800f);
        feature.Activate();
        // Activate sets the time back to 7200 s rather than adding to it: the third call leaves
        // 7199 to 7200 s, not a sum.
        Assert.InRange(feature.Time, 7199f, 7200f);
    }

    [Fact]
    public void HoldBoostDoublesTheIncomeAndCountsDownFromItsStartHeldOrNotEndsAfterAMinuteAndTheAppPauseKeepsWhatIsLeftAcrossARestart()
    {
        var game = Start();
        Player.Wait(11f);
        Player.Click("HoldManager");
        Player.Wait(6f);
        Assert.Equal(1f, game.GetBonus());
        Assert.Equal(10d, Earned(5f));
        Player.Hold("HoldManager", 5f);
        // Holding does not pause the count. 60 − 5 (the Earned wait) − 5 (the hold) gives 50, then
        // 20 after 30 s, and the boost is off after 20 more.
        Assert.Equal("50", Text("HoldManager/Timer"));
        Player.Wait(30f);
        Assert.Equal("20", Text("HoldManager/Timer"));
        Player.Wait(20f);
        Assert.False(GameRoot.Instance.hold.IsOn);
        Assert.Equal(0f, game.GetBonus());

        Player.Pause(true);
        Start(Application.persistentDataPath);
        Assert.InRange(GameRoot.Instance.hold.Left, 18f, 20f);
    }

    [Fact]
    public void HoldBoostPausedInItsLastSecondStillEnds()
    {
        var game = Start();
        Player.Wait(11f);
        Player.Click("HoldManager");
        Player.Wait(6f);
        Player.Wait(GameRoot.Instance.hold.Left - 0.5f);
        Player.Pause(true);
        Player.Pause(false);
        Player.Wait(1f);
        Assert.Equal(0f, game.GetBonus());
    }

    [Fact]
    public void HoldButtonCountsOnWhenHiddenAndShownOrDisabledAndEnabledAndIsUsableAgainWithTimeStopped()
    {
        Start();
        Player.Wait(11f);
        Player.Click("HoldManager");
        Player.Wait(6f);
        var button = Player.Find("HoldManager").GetComponent<HoldManagerButton>();
        button.Hide();
        Player.Wait(1f);
        button.Show();
        Player.Wait(1f);
        // The label shows the time left rounded up, so hiding and showing, or disabling and
        // enabling, did not stop the count.
        Assert.Equal(Mathf.CeilToInt(GameRoot.Instance.hold.Left).ToString(), Text("HoldManager/Timer"));
        button.gameObject.SetActive(false);
        Player.Wait(1f);
        button.gameObject.SetActive(true);
        Player.Wait(1f);
        Assert.Equal(Mathf.CeilToInt(GameRoot.Instance.hold.Left).ToString(), Text("HoldManager/Timer"));

        Time.timeScale = 0f;
        button.DisableAndSetTimer(10f);
        Player.Wait(2f);
        Assert.True(button.GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void DroneComesAfterTwentyFiveSecondsAndEveryHundredFortyShowingTheIncomeItPays()
    {
        var game = Start();
        Player.Wait(26.5f);
        Assert.Equal("100   <sprite name=\"Icons/coin_icon\">", Text("DroneFly(Clone)/Income"));
        Player.Wait(5f);
        double money = game.Location.points;
        Player.Wait(1f);
        Assert.Null(Player.Find("DroneFly(Clone)"));
        // The points rise by 101 over the second: 100 from the drone plus 1 of base income.
        Assert.Equal(money + 101, (double)game.Location.points);
        Player.Wait(141f);
        Assert.NotNull(Player.Find("DroneFly(Clone)/Income"));
    }

    [Fact]
    public void SideButtonsCloseTheGapOfAHiddenButtonAndMoveDownForAShownOne()
    {
        Start();
        Player.Wait(1f);
        Assert.Equal(300f, Y("DoubleMoney"));
        Assert.Equal(150f, Y("HoldManager"));
        Player.Wait(10f);
        // Once Speed appears it takes 300, and the other buttons each move down 150.
        Assert.Equal(300f, Y("Speed"));
        Assert.Equal(150f, Y("DoubleMoney"));
        Assert.Equal(0f, Y("HoldManager"));
    }
}
