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

    static string Text(string name) => Player.Find(name)?.GetComponent<TMPro.TMP_Text>().text;

    static float Y(string name) => Player.Find(name).transform.position.y;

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
        Player.Pause(true);
        Player.Wait(70f);
        Assert.Equal(0.5f, game.GetBonus());
        Player.Pause(false);
        Assert.Equal("00:58", Text("DoubleSpeedTimer/Text"));
        Player.Wait(60f);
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
    public void DoubleSpeedLabelCountsTheBoostDownInMinutesAndSecondsAndGoesAtTheEnd()
    {
        Start();
        Player.Wait(11f);
        Player.Click("Speed");
        Player.Wait(6f);
        Assert.Equal("00:58", Text("DoubleSpeedTimer/Text"));
        Player.Wait(50f);
        Assert.Equal("00:08", Text("DoubleSpeedTimer/Text"));
        Player.Wait(10f);
        Assert.Null(Player.Find("DoubleSpeedTimer"));
    }

    [Fact]
    public void DoubleMoneyPopupShowsTheBonusTheAdStartsTwoHoursKeptAcrossARestartAndTheButtonGoesAtTheEnd()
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

        var game = Start(Application.persistentDataPath);
        Player.Frames(1);
        Assert.StartsWith("1:59:5", Text("DoubleMoney/Timer"));
        Player.Frames(3, 1800f);
        Assert.Equal("29:5", Text("DoubleMoney/Timer").Substring(0, 4));
        Player.Frames(2, 1800f);
        Assert.Null(Player.Find("DoubleMoney"));
        Assert.Null(game.settings.doubleMoney);
    }

    [Fact]
    public void HoldBoostCountsDownWhileHeldStopsWhenLetGoEarlyAndTheAppPauseKeepsWhatIsLeftAcrossARestart()
    {
        var game = Start();
        Player.Wait(11f);
        Player.Click("HoldManager");
        Player.Wait(6f);
        Assert.Equal(1f, game.GetBonus());
        Player.Hold("HoldManager", 5f);
        string left = Text("HoldManager/Timer");
        Assert.Equal("55", left);
        Player.Wait(30f);
        Assert.Equal(left, Text("HoldManager/Timer"));
        Assert.True(GameRoot.Instance.hold.IsOn);

        Player.Press("HoldManager");
        Player.Wait(56f);
        Assert.False(GameRoot.Instance.hold.IsOn);
        Assert.Equal(0f, game.GetBonus());

        Player.Pause(true);
        Start(Application.persistentDataPath);
        Assert.InRange(GameRoot.Instance.hold.Left, 18f, 20f);
    }

    [Fact]
    public void DroneComesAfterTwentyFiveSecondsAndEveryHundredFortyShowingTheIncomeItPays()
    {
        var game = Start();
        Player.Wait(26.5f);
        Assert.Equal("100   <sprite name=\"Icons/coin_icon\">", Text("DroneFly(Clone)/Income"));
        Player.Wait(5f);
        double money = game.settings.locations[game.settings.lastLocation].points;
        Player.Wait(1f);
        Assert.Null(Player.Find("DroneFly(Clone)"));
        Assert.Equal(money + 100, (double)game.settings.locations[game.settings.lastLocation].points);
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
        Assert.Equal(300f, Y("Speed"));
        Assert.Equal(150f, Y("DoubleMoney"));
        Assert.Equal(0f, Y("HoldManager"));
    }
}
