/*
 * Tests the bonus floors, the characters' arrival scenes and the tutorial by running the test game
 * and checking what the player sees and earns. Each test starts the game through TestGame and
 * drives it with Player waits, frames and taps. It then reads the TMP texts and the
 * GameController's money and settings. Floor opens a bonus layout directly through
 * BonusFloorsController, so a test does not have to wait for the tower to reach one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests
{
    /// <summary>A start with the tutorial done (from a save) and the building, the boosts' drone and the income paused, so the overlay is free for the bonus floors and the money only theirs.</summary>
    static GameController Start(bool noAds = true)
    {
        // The first start only creates the settings that the next lines change and save. The
        // second start loads them back from persistentDataPath, so the game comes up as it would
        // after a restart.
        TestGame.Start(frames: 2);
        GameController.Instance.settings.tutorialSteps = 63;
        GameController.Instance.settings.noAdsBought = noAds;
        Local.SaveSettings(GameController.Instance);
        TestGame.Start(Application.persistentDataPath, 2);
        UnityEngine.Object.FindObjectOfType<LevelsController>().blocksPerSecond = 0;
        UnityEngine.Object.FindObjectOfType<Drone>().gameObject.SetActive(false);
        UnityEngine.Object.FindObjectOfType<EcoSingletone>().enabled = false;
        return GameController.Instance;
    }

    static void Floor(string layout, int floor) =>
        UnityEngine.Object.FindObjectOfType<BonusFloorsController>().Show(new BonusLayout { layout = layout }, floor);

    /// <summary>
    /// Shown is true while a GameObject exists at that path. Text dereferences the same lookup, so
    /// a Text call on a missing object throws.
    /// </summary>
    static bool Shown(string name) => Player.Find(name) != null;

    static string Text(string name) => Player.Find(name).GetComponent<TMPro.TMP_Text>().text;

    [Fact]
    public void TheTowersBonusFloorPlaysItsSceneWhichShowsTheRewardWaitsForTheTapPaysAndEnds()
    {
        var game = Start();
        var levels = UnityEngine.Object.FindObjectOfType<LevelsController>();
        // With a bonus due on every floor and 3000 blocks a second, ten frames are enough for the
        // tower to reach a bonus floor, whose scene shows the tutorial Foreground.
        levels.bonusEvery = 1;
        levels.blocksPerSecond = 3000;
        Player.Frames(10);
        Assert.True(Shown("TutorialController(Clone)/Foreground"));

        // A fresh Start sets the building back to 0 blocks a second. The money and the reward,
        // BonusReward of the current floor, are read before the scene to compare with.
        game = Start();
        double money = game.money, reward = game.BonusReward(game.Floor);
        Floor("chest_room", 3);
        Player.Wait(6);
        Assert.Equal(reward + " coins!", Text("Top/Text"));
        Assert.Equal("Bonus revealed", Text("Ribbon/Text"));
        var rays = Player.Find("Canvas/Rays").transform;
        // Three more seconds without a tap leave the money unchanged, so the chest pays only on
        // the tap.
        Player.Wait(3);
        Assert.Equal(money, game.money);
        Player.Tap(100, 100);
        Player.Wait(1);
        Assert.Equal(money + reward, game.money);
        Assert.False(Shown("TutorialController(Clone)/Foreground"));
        Assert.False(DG.Tweening.DOTween.IsTweening(rays));
    }

    [Fact]
    public void AnAdChestPaysOnlyForAWatchedAd()
    {
        // With no-ads not bought, the chest asks for an ad before it pays.
        var game = Start(noAds: false);
        double money = game.money, reward = game.BonusReward(game.Floor);
        Floor("chest_room", 3);
        Floor("chest_room", 4);
        Player.Wait(8);
        Player.Tap(100, 100);
        Player.Wait(1);
        // The ad is closed before it ends, and nine seconds later the chest is still unpaid and
        // still shows the reward.
        MaxSdk.CloseAd();
        Player.Wait(9);
        Assert.Equal(money, game.money);
        Assert.Equal(reward + " coins!", Text("Top/Text"));
        Player.Tap(100, 100);
        // The network goes off only after the second tap has started the ad, and waiting out
        // MaxSdk.AdTime still pays the reward once.
        Player.Run("network off");
        Player.Wait(MaxSdk.AdTime + 1);
        Assert.Equal(money + reward, game.money);
        Assert.False(Shown("TutorialController(Clone)/Foreground"));

        // The same chest again with the network still off: the tap pays nothing, yet the overlay
        // still ends.
        Floor("chest_room", 4);
        Player.Wait(8);
        Player.Tap(100, 100);
        Player.Wait(1);
        Assert.Equal(money + reward, game.money);
        Assert.False(Shown("TutorialController(Clone)/Foreground"));
    }

    [Fact]
    public void AnAdDronePaysOnlyForAWatchedAdAndEndsEitherWay()
    {
        Start(noAds: false);
        var drone = UnityEngine.Object.FindObjectOfType<DroneBonus>();
        int paid = 0, ended = 0;
        // Round 0 closes the ad and round 1 lets it play, so the counters read (0, 1) and then (1,
        // 2). The end callback runs both times, while the pay callback runs only after the watched
        // ad.
        for (int i = 0; i < 2; i++)
        {
            drone.StartCoroutine(drone.Execute(Resources.Load<GameObject>("Prefabs/BonusDrone"), () => paid++, () => ended++, "5", false));
            Player.Wait(6);
            Player.Tap(100, 100);
            Player.Wait(1);
            if (i == 0)
                MaxSdk.CloseAd();
            Player.Wait(MaxSdk.AdTime);
            Assert.Equal((i, i + 1), (paid, ended));
        }
    }

    [Fact]
    public void TheCakeFloorShowsItsCoinsAndPaysThemOnTheTap()
    {
        var game = Start();
        double money = game.money, reward = game.BonusReward(game.Floor);
        Floor("cake", 5);
        Player.Wait(2);
        Assert.Equal(reward + " coins!", Text("Top/Text"));
        Assert.Equal("Cake floor", Text("Ribbon/Text"));
        // Building at 3000 blocks a second for two frames under the open scene does not stop the
        // tap straight after from paying at once, with no wait.
        UnityEngine.Object.FindObjectOfType<LevelsController>().blocksPerSecond = 3000;
        Player.Frames(2);
        UnityEngine.Object.FindObjectOfType<LevelsController>().blocksPerSecond = 0;
        Player.Tap(100, 100);
        Assert.Equal(money + reward, game.money);
    }

    [Fact]
    public void TheImpostersWheelSpinsOnTheTapAndItsGiftFallsBouncesAndPaysOnce()
    {
        var game = Start();
        double money = game.money;
        Floor("viewpoint", 5);
        Player.Wait(16);
        Assert.True(Shown("Canvas/Wheel"));
        // The tap hides the wheel in the same frame. The gift is checked right then, while it is
        // still above -0.4 locally.
        Player.Tap(100, 100);
        Assert.False(Shown("Canvas/Wheel"));
        var gift = UnityEngine.Object.FindObjectOfType<Bounce>();
        Assert.True(gift.transform.localPosition.y > -0.4f);
        Player.Wait(1);
        Assert.Equal(money + game.BonusReward(game.Floor), game.money);
        Player.Wait(1.5f);
        Assert.False(Shown("Canvas/Gift") || Shown("ImpostersBonus/particlesSmall"));

        // A second viewpoint floor checks that the wheel comes back and answers the tap again.
        Floor("viewpoint", 5);
        Player.Wait(16);
        Player.Tap(100, 100);
        Assert.False(Shown("Canvas/Wheel"));
    }

    [Fact]
    public void CharactersArriveOnTheirFloorsJoinAndPay()
    {
        var game = Start();
        double money = game.money;
        // The cat arrives within 50 seconds. Its template must end up under the cat cage, and the
        // prefab's model must keep a zero local position.
        Floor("chest_room", 15);
        Player.Wait(50);
        Assert.Equal("cat", game.Location.characters.Single().name);
        Assert.Equal(Scene.scene.catCage.transform, Scene.scene.catTemplate.transform.parent);
        Assert.True(Scene.scene.catTemplate != null);
        Assert.Equal(Vector3.zero, Resources.Load<GameObject>("Prefabs/Characters/catModel").transform.localPosition);

        Floor("cake", 25);
        Player.Wait(25);
        Assert.Equal(new[] { "cat", "duckgirl" }, game.Location.characters.Select(c => c.name));
        Assert.InRange(game.money - money, 125, 299);
        Assert.False(Shown("Duckgirl(Clone)") || Shown("CatCage(Clone)"));

        money = game.money;
        var body = Player.Find("EndPortalBonus/Player/Body").transform;
        // The body is turned to 90 degrees beforehand, so that the check after the robot's scene
        // shows the rotation was given back.
        body.rotation = Quaternion.Euler(0f, 90f, 0f);
        Floor("viewpoint", 50);
        Player.Frames(2);
        // After two frames the robot exists as a root object. Single fails unless there is exactly
        // one, and it is moved 50 up while its scene goes on.
        UnityEngine.Object.FindObjectsOfType<Transform>().Single(t => t.name == "robot" && t.parent == null).position = Vector3.up * 50f;
        Player.Wait(25);
        Assert.Equal("robot", game.Location.characters.Last().name);
        Assert.InRange(game.money - money, 30, 199);
        Assert.Equal((game.money - money).ToString(), Text("Coins/Text"));
        Assert.Equal(2, Handheld.vibrations);
        Assert.Equal(90f, body.eulerAngles.y, 2);
        Assert.Equal(1f, AudioListener.volume);

        // A chest floor after the characters still shows the ordinary reward text.
        Floor("chest_room", 10);
        Player.Wait(7);
        Assert.Equal(game.BonusReward(game.Floor) + " coins!", Text("Top/Text"));
    }

    [Fact]
    public void TheNewCharacterSceneTakesThePlayerUpToItsAnchorAndGivesTheSoundBack()
    {
        TestGame.Start(frames: 2);
        UnityEngine.Object.FindObjectOfType<LevelsController>().blocksPerSecond = 0;
        var player = Player.Find("NewCharacterBonus/playerMovement").transform;
        Player.Find("NewCharacterBonus/anchor").transform.position = new Vector3(1f, 5f, 2f);
        Player.Tap(100, 100);
        // Each of the 450 elements steps one frame and samples the player's height. Max gives the
        // highest point, which must equal the anchor's y of 5.
        float top = Enumerable.Range(0, 450).Max(_ => { Player.Frames(1); return player.position.y; });
        Assert.Equal("builder", GameController.Instance.Location.characters.Single().name);
        Assert.Equal(5f, top, 2);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void AKingCatsSceneShowsOneOfItsModelsOnTheCatItSpawnsAndLeavesItsModelAsItWas()
    {
        Start();
        // The King template stays inactive with two model children. The info asks for a Male main
        // sex, so the clone shows only Male, and the template's own Female stays active.
        var king = new GameObject("King", typeof(Animator), typeof(KingCat));
        king.SetActive(false);
        var models = king.GetComponent<KingCat>().prefab = new[] { new GameObject("Male"), new GameObject("Female") };
        foreach (var model in models)
            model.transform.SetParent(king.transform);
        var info = new KingCatInfo { name = "cat", prefab = Resources.Load<GameObject>("Prefabs/Characters/catModel"),
            SubInformation = new List<CharacterLevelInfo> { new CharacterLevelInfo { gameObject = king, MainSex = Gender.Male } } };
        Controller.tutorial.Character(UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Characters/cat"), Controller.tutorial.transform), info, 0);
        Player.Wait(5);
        Assert.True(Shown("King(Clone)/Male"));
        Assert.False(Shown("King(Clone)/Female"));
        Assert.True(models[1].activeSelf);
    }

    [Fact]
    public void TheTutorialRunsItsStepsInOrderWithTheHandAndTheScenesSavingEachOne()
    {
        TestGame.Start(frames: 2);
        var game = GameController.Instance;
        UnityEngine.Object.FindObjectOfType<LevelsController>().blocksPerSecond = 0;
        UnityEngine.Object.FindObjectOfType<Drone>().gameObject.SetActive(false);
        UnityEngine.Object.FindObjectOfType<EcoSingletone>().enabled = false;
        Assert.Equal("A builder arrives at the first hall. Tap to go on!", Text("SpeechCloud/Text"));
        Assert.True(Shown("Canvas/Hand(Clone)"));
        Player.Tap(100, 100);
        Assert.False(Shown("Canvas/Hand(Clone)"));
        Player.Wait(15);
        // tutorialSteps goes from 1 after the first scene to 3, then 31 and finally 63, the value
        // Start sets to skip the tutorial.
        Assert.Equal(1, game.settings.tutorialSteps);
        Assert.Equal("builder", game.Location.characters.Single().name);
        double money = game.money;
        Player.Tap(100, 100);
        Player.Wait(10);
        Assert.Equal(3, game.settings.tutorialSteps);
        Assert.InRange(game.money - money, 125, 299);
        Assert.Equal((game.money - money).ToString(), Text("Coins/Text"));

        // Starting again from the save resumes at the floor-type upgrade step, which shows that
        // the steps were saved.
        TestGame.Start(Application.persistentDataPath, 2);
        game = GameController.Instance;
        UnityEngine.Object.FindObjectOfType<LevelsController>().blocksPerSecond = 0;
        UnityEngine.Object.FindObjectOfType<Drone>().gameObject.SetActive(false);
        UnityEngine.Object.FindObjectOfType<EcoSingletone>().enabled = false;
        Assert.Equal("Tap a floor type to upgrade it.", Text("SpeechCloud/Text"));
        Player.Tap(100, 100);
        Player.Frames(2);
        Assert.Equal("Tap a type to add its floor to the queue.", Text("SpeechCloud/Text"));
        Player.Tap(100, 100);
        money = game.money;
        Player.Frames(2);
        Player.Tap(100, 100);
        Player.Wait(10);
        Assert.Equal(31, game.settings.tutorialSteps);
        Assert.InRange(game.money - money, 50, 89);
        Assert.Equal((game.money - money).ToString(), Text("Coins/Text"));
        Assert.Equal("Here is a free drone!", Text("SpeechCloud/Text"));
        money = game.money;
        Player.Tap(100, 100);
        Player.Wait(6);
        // The free drone's reward is taken from the Top text, the number before " coins!".
        double reward = double.Parse(Text("Top/Text").Replace(" coins!", ""));
        Player.Tap(100, 100);
        Player.Wait(1);
        Assert.Equal(63, game.settings.tutorialSteps);
        Assert.Equal(money + reward, game.money);
        Assert.False(Shown("TutorialController(Clone)/Foreground"));
    }
}
