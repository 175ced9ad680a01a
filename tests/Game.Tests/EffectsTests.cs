using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
    static GameController Start()
    {
        Engine.Reset();
        new GameObject("GameRoot", typeof(GameRoot));
        Player.Frames(1);
        return GameController.Instance;
    }

    static void Earn(GameController game, double value)
    {
        var location = game.settings.locations[game.settings.lastLocation];
        location.points = location.points + value;
        Player.Frames(1);
    }

    [Fact]
    public void EarnedMoneyFliesCoinsToTheCounterWhichAddsTheirValues()
    {
        var game = Start();
        Earn(game, 25);
        Earn(game, 17);
        Assert.Equal(2, Object.FindObjectsOfType<Coin>().Length);
        Player.Wait(10);
        Assert.Empty(Object.FindObjectsOfType<Coin>());
        Assert.Contains("Coins text=\"<sprite=97>42\"", Player.Scene());
    }

    [Fact]
    public void ASwitchOfLocationEarnsNothing()
    {
        var game = Start();
        game.UnlockMoon();
        game.settings.locations[1].points = 500;
        Player.Click("Moon");
        Player.Frames(1);
        Assert.Contains("Money text=\"500\"", Player.Scene());
        Assert.Null(Object.FindObjectOfType<Coin>());
    }

    [Fact]
    public void TheValueLabelWithItsIconRisesAndFadesAndTheNewLevelLabelShows()
    {
        var game = Start();
        Earn(game, 1250);
        game.settings.level++;
        Player.Frames(1);
        var label = Object.FindObjectOfType<TextPoint>();
        var icon = label.transform.GetChild(0).GetComponent<TextPointIcon>();
        Assert.Equal("Icons/coin", icon.GetComponent<Image>().material.GetTexture("_TextureSampleAdd").name);
        Assert.Contains("TextPoint(Clone) text=\"+1250\"", Player.Scene());
        Assert.Contains("NewLevel text=\"" + Localization.instance.LEVEL + " " + game.settings.level + "\"", Player.Scene());
        Player.Wait(3.1f);
        Assert.Equal(200f, label.transform.localPosition.y);
        Assert.Equal(0f, icon.GetComponent<CanvasRenderer>().GetColor().a);
        Player.Wait(0.4f);
        Assert.Null(Object.FindObjectOfType<TextPoint>());
    }
}
