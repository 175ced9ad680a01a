using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
    static GameController Start()
    {
        TestGame.Start();
        Object.FindObjectOfType<EcoSingletone>().enabled = false;
        return GameController.Instance;
    }

    static void ReachPisa(GameController game)
    {
        game.settings.floors.AddRange(new[] { 1, 1, 1, 1, 1 });
        Player.Frames(2);
    }

    [Fact]
    public void EarnedMoneyFliesCoinsToTheCounterWhichAddsTheirValues()
    {
        var game = Start();
        ReachPisa(game);
        Player.Click("MilestonePopup/Close");
        Player.Wait(1f);
        game.settings.floors.AddRange(new[] { 1, 1, 1, 1, 1, 1 });
        Player.Frames(2);
        Player.Click("MilestonePopup/Claim");
        var coins = Object.FindObjectsOfType<Coin>();
        Assert.Equal(2, coins.Length);
        Player.Wait(10);
        Assert.All(coins, coin => Assert.True(coin == null));
        Assert.Contains("Coins text=\"<sprite=97>70\"", Player.Scene());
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
        ReachPisa(game);
        game.settings.level++;
        Player.Frames(1);
        var label = Object.FindObjectOfType<TextPoint>();
        var icon = label.transform.GetChild(0).GetComponent<TextPointIcon>();
        Assert.Equal("Icons/coin", icon.GetComponent<Image>().material.GetTexture("_TextureSampleAdd").name);
        Assert.Contains("TextPoint(Clone) text=\"+20\"", Player.Scene());
        Assert.Contains("NewLevel text=\"" + Localization.instance.LEVEL + " " + game.settings.level + "\"", Player.Scene());
        Player.Wait(3.1f);
        Assert.Equal(200f, label.transform.localPosition.y);
        Assert.Equal(0f, icon.GetComponent<CanvasRenderer>().GetColor().a);
        Player.Wait(0.4f);
        Assert.Null(Object.FindObjectOfType<TextPoint>());
    }

    [Fact]
    public void TheCoinPlaysEachFrameOnceAndStopsOnTheLastTheShineTurnsAndScrollsTheIconSpins()
    {
        var game = Start();
        ReachPisa(game);
        game.settings.level++;
        var coin = Object.FindObjectOfType<Coin>().GetComponent<Image>();
        var shown = Enumerable.Range(0, 15).Select(_ => { Player.Frames(1); return coin.sprite?.name; }).Where(n => n != null).Distinct();
        Assert.Equal(new[] { "Sprites/coin_0", "Sprites/coin_1", "Sprites/coin_2", "Sprites/coin_3" }, shown);
        var shine = Player.Find("Shine");
        var material = shine.GetComponent<Image>().material;
        float scrolled = material.GetTextureOffset("_MainTex").x;
        var icon = Player.Find("TextPointIcon(Clone)").transform;
        float spun = icon.rotation.eulerAngles.y;
        shine.GetComponent<Rotator>().SetSpeed(90);
        Player.Wait(0.5f);
        Assert.Equal(45f, shine.transform.rotation.eulerAngles.z, 0);
        Assert.Equal(0.5f, (material.GetTextureOffset("_MainTex").x - scrolled + 1f) % 1f, 3);
        Assert.Equal(90f, icon.rotation.eulerAngles.y - spun, 0);
    }

    [Fact]
    public void HoldSpeedAndDialogSetTheLightAndEachFlashGivesThemBack()
    {
        Start();
        var light = Object.FindObjectOfType<LightController>();
        var directional = Player.Find("directional").GetComponent<Light>();
        Assert.Equal(new Color(0.75f, 0.75f, 0.75f), RenderSettings.ambientLight);
        light.HoldOn();
        light.SpeedOn();
        Assert.Equal((new Color(0f, 0f, 0f), new Color(0.65f, 0.3f, 0f)), (RenderSettings.ambientLight, directional.color));
        light.DialogOn();
        Assert.Equal((new Color(1f, 0f, 0.8f), new Color(0.85f, 0.85f, 0.85f)), (RenderSettings.ambientLight, directional.color));
        light.DialogOff();
        light.HoldOff();
        Assert.Equal((new Color(0.85f, 1.5f, 0.4f), new Color(0.3f, 0.3f, 0.7f)), (RenderSettings.ambientLight, directional.color));
        light.StartTapChallenge();
        Assert.Equal((new Color(0.2f, 1.4f, 0.2f), new Color(1.4f, 0.2f, 0.2f)), (RenderSettings.ambientLight, directional.color));
        Player.Wait(0.7f);
        light.LightOn();
        Player.Frames(2);
        Assert.NotEqual(new Color(0.85f, 1.5f, 0.4f), RenderSettings.ambientLight);
        Player.Wait(0.7f);
        Assert.Equal((new Color(0.85f, 1.5f, 0.4f), new Color(0.3f, 0.3f, 0.7f)), (RenderSettings.ambientLight, directional.color));
    }

    [Fact]
    public void ADragTurnsTheCameraAndCoastsBothWaysIdleItTurnsByItselfAndTheFieldOfViewFollowsTheScale()
    {
        Start();
        var camera = Camera.main;
        float Turn(System.Action act)
        {
            float before = camera.transform.rotation.eulerAngles.y;
            act();
            return (camera.transform.rotation.eulerAngles.y - before + 540f) % 360f - 180f;
        }
        Assert.Equal(4f, Turn(() => Player.Frames(10)), 2);
        Assert.InRange(Turn(() => Player.Drag(100, 500, 700, 500, 0.2f)), 15f, 30f);
        Assert.InRange(Turn(() => Player.Frames(1)), 5f, 10f);
        Player.Wait(1);
        Assert.Equal(0.4f, Turn(() => Player.Frames(1)), 2);
        Assert.InRange(Turn(() => Player.Drag(700, 500, 100, 500, 0.2f)), -30f, -10f);
        Assert.InRange(Turn(() => Player.Frames(1)), -10f, -5f);
        camera.GetComponent<CameraForwardSmooth>().Scale(2);
        Player.Wait(3);
        Assert.Equal(90f, camera.fieldOfView, 0);
    }
}
