/*
 * Checks the visual effects of a running game: flying coins and the money counter, the rising
 * value label, coin and shine animation, map path meshes, ambient and directional light in each
 * state, and the camera's turning and field of view. Start disables the EcoSingletone component
 * before handing back the game. ReachPisa and Upgrade set up shared states. Five built floors
 * reach the Pisa landmark, which pays 20, and adding 30 then gives the 50 that the first fast
 * upgrade costs.
 */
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
        // Two frames let the landmark popup for the new floors appear.
        Player.Frames(2);
    }

    /// <summary>The player has 50 and upgrades the fast upgrade to level 2.</summary>
    static void Upgrade(GameController game)
    {
        game.settings.locations[0].points += 30;
        Player.Click("FastUpgrade/Upgrade");
    }

    [Fact]
    public void EarnedMoneyFliesCoinsToTheCounterWhichAddsTheirValues()
    {
        var game = Start();
        ReachPisa(game);
        Player.Click("MilestonePopup/Close");
        Player.Wait(1f);
        // Six more floors make eleven and reach the next milestone, whose claim pays 50.
        game.settings.floors.AddRange(new[] { 1, 1, 1, 1, 1, 1 });
        Player.Frames(2);
        Player.Click("MilestonePopup/Claim");
        var coins = Object.FindObjectsOfType<Coin>();
        // The claim sends two coins. Once all of them are destroyed, the counter shows 70: the 20
        // from Pisa plus the 50 claimed. The null check uses Unity's equality for destroyed
        // objects.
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
        // Money set on the moon is shown as it is when switching there, and no coins fly for it.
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
        Upgrade(game);
        var label = Object.FindObjectOfType<TextPoint>();
        var icon = label.transform.GetChild(0).GetComponent<TextPointIcon>();
        Assert.Equal("Icons/coin", icon.GetComponent<Image>().material.GetTexture("_TextureSampleAdd").name);
        Assert.Contains("TextPoint(Clone) text=\"+20\"", Player.Scene());
        Assert.Contains("NewLevel text=\"" + Localization.instance.LEVEL + " 2\"", Player.Scene());
        // Over 3.1 s the value label rises to 200 and its icon fades out. Re-enabling the label
        // restores both alphas, and 0.4 s later it is gone.
        Player.Wait(3.1f);
        Assert.Equal(200f, label.transform.localPosition.y);
        Assert.Equal(0f, icon.GetComponent<CanvasRenderer>().GetColor().a);
        label.gameObject.SetActive(false);
        label.gameObject.SetActive(true);
        Player.Frames(1);
        Assert.Equal((1f, 1f), (label.GetComponent<TMPro.TextMeshProUGUI>().alpha, icon.GetComponent<CanvasRenderer>().GetColor().a));
        Player.Wait(0.4f);
        Assert.Null(Object.FindObjectOfType<TextPoint>());
    }

    [Fact]
    public void TheCoinPlaysEachFrameOnceAndStopsOnTheLastTheShineTurnsAndScrollsTheIconSpins()
    {
        var game = Start();
        ReachPisa(game);
        var coin = Object.FindObjectOfType<Coin>().GetComponent<Image>();
        // Sampling one frame at a time for 15 frames, and dropping frames with no sprite, shows
        // the four coin frames in order, ending on the last.
        var shown = Enumerable.Range(0, 15).Select(_ => { Player.Frames(1); return coin.sprite?.name; }).Where(n => n != null).Distinct();
        Assert.Equal(new[] { "Sprites/coin_0", "Sprites/coin_1", "Sprites/coin_2", "Sprites/coin_3" }, shown);
        Upgrade(game);
        var shine = Player.Find("Shine");
        var material = shine.GetComponent<Image>().material;
        float scrolled = material.GetTextureOffset("_MainTex").x;
        var icon = Player.Find("TextPointIcon(Clone)").transform;
        float spun = icon.rotation.eulerAngles.y, turned = shine.transform.rotation.eulerAngles.z;
        Player.Wait(0.5f);
        Assert.Equal(45f, shine.transform.rotation.eulerAngles.z - turned, 0);
        // In 0.5 s the shine turns 45° and its texture scrolls half its width, while the icon
        // spins 90°. Adding 1 before the modulo keeps the offset difference positive when the
        // offset wraps past 1.
        Assert.Equal(0.5f, (material.GetTextureOffset("_MainTex").x - scrolled + 1f) % 1f, 3);
        Assert.Equal(90f, icon.rotation.eulerAngles.y - spun, 0);
    }

    [Fact]
    public void AMapPathHandsItsMeshOnWithTrianglesAndUVs()
    {
        Start();
        Player.Click("MapButton");
        Player.Frames(2);
        var mesh = Player.Find("Map/Content/Path1").GetComponent<CanvasRenderer>().mesh;
        var uvs = new System.Collections.Generic.List<Vector2>();
        mesh.GetUVs(0, uvs);
        // The path is a quad: four vertices with UVs and two triangles that share the 0–2
        // diagonal.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, mesh.triangles);
        Assert.Equal(4, uvs.Count);
    }

    [Fact]
    public void HoldSpeedAndDialogSetTheLightAndEachFlashGivesThemBack()
    {
        var game = Start();
        var directional = Player.Find("directional").GetComponent<Light>();
        // Before consent the ambient light has the dialog tint, and accepting turns it gray.
        Assert.Equal(new Color(1f, 0f, 0.8f), RenderSettings.ambientLight);
        Player.Click("Consent/Accept");
        Assert.Equal(new Color(0.75f, 0.75f, 0.75f), RenderSettings.ambientLight);
        Player.Wait(11f);
        Player.Click("Speed");
        Player.Wait(8f);
        Player.Click("HoldManager");
        Player.Wait(8f);
        Player.Click("MilestonePopup/Close");
        Player.Wait(1f);
        // After the speed and hold boosts and closing the popup, the ambient light is dark and the
        // directional light orange. Opening settings brings back the dialog tint, and closing
        // settings restores the previous colors.
        Assert.Equal((new Color(0f, 0f, 0f), new Color(0.65f, 0.3f, 0f)), (RenderSettings.ambientLight, directional.color));
        Player.Click("SettingsButton");
        Assert.Equal((new Color(1f, 0f, 0.8f), new Color(0.85f, 0.85f, 0.85f)), (RenderSettings.ambientLight, directional.color));
        Player.Click("Settings/Close");
        Assert.Equal((new Color(0f, 0f, 0f), new Color(0.65f, 0.3f, 0f)), (RenderSettings.ambientLight, directional.color));
        game.money += 6000;
        Player.Click("FastUpgrade/Upgrade");
        // An upgrade flashes the light, and 0.7 s later the colors are back. After nine more
        // upgrades the ambient light is bright, and the tap challenge sets green ambient with red
        // directional light.
        Assert.NotEqual(new Color(0f, 0f, 0f), RenderSettings.ambientLight);
        Player.Wait(0.7f);
        Assert.Equal((new Color(0f, 0f, 0f), new Color(0.65f, 0.3f, 0f)), (RenderSettings.ambientLight, directional.color));
        for (int i = 0; i < 9; i++)
            Player.Click("FastUpgrade/Upgrade");
        Assert.Equal(new Color(0.3f, 1.3f, 1.5f), RenderSettings.ambientLight);
        Player.Click("TapChallengeButton");
        Assert.Equal((new Color(0.2f, 1.4f, 0.2f), new Color(1.4f, 0.2f, 0.2f)), (RenderSettings.ambientLight, directional.color));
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
            // Adding 540, taking the result mod 360 and subtracting 180 gives the signed turn in
            // -180..180. For example, a turn from 359° to 3° gives (3 - 359 + 540) % 360 - 180 =
            // 4.
            return (camera.transform.rotation.eulerAngles.y - before + 540f) % 360f - 180f;
        }
        // When idle, the camera turns 4° in 10 frames, which is 0.4° per frame.
        Assert.Equal(4f, Turn(() => Player.Frames(10)), 2);
        // A rightward drag turns the camera, and it keeps coasting on the next frame. A second
        // later it is back to the idle rate, and a leftward drag turns it the other way.
        Assert.InRange(Turn(() => Player.Drag(100, 500, 700, 500, 0.2f)), 15f, 30f);
        Assert.InRange(Turn(() => Player.Frames(1)), 5f, 10f);
        Player.Wait(1);
        Assert.Equal(0.4f, Turn(() => Player.Frames(1)), 2);
        Assert.InRange(Turn(() => Player.Drag(700, 500, 100, 500, 0.2f)), -30f, -10f);
        Assert.InRange(Turn(() => Player.Frames(1)), -10f, -5f);
        // A pinch changes the scale, and the field of view settles at 90 within 3 s.
        Player.Pinch(540, 900, 100, 200, 0.5f);
        Player.Wait(3);
        Assert.Equal(90f, camera.fieldOfView, 0);
    }
}
