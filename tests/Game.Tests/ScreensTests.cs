/*
 * Tests of the UI screens: settings, consent, rate-us, loading and the no-internet overlay. Each
 * test drives the UI through Player clicks on scene paths and reads results back from game
 * settings, Application fields and TMP texts. Start gives every run a new save folder; passing
 * Application.persistentDataPath instead restarts on the same save, which is how the tests check
 * that an answer or setting survives a restart.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ScreensTests
{
    /// <summary>
    /// Each start runs three frames before the test acts.
    /// </summary>
    static GameController Start(string data = null) => TestGame.Start(data, 3);

    /// <summary>
    /// Player.Find gives null when no object matches the path.
    /// </summary>
    static bool Shown(string name) => Player.Find(name) != null;

    static string Text(string name) => Player.Find(name).GetComponent<TMPro.TMP_Text>().text;

    [Fact]
    public void SettingsChangeTheSaveAndWhatItDrivesOpenTheirLinksAndClose()
    {
        var game = Start();
        // The consent dialog appears on a first start, and these tests accept it before opening
        // other screens.
        Player.Click("Accept");
        Player.Click("SettingsButton");
        // Sound, Vibration and Music are each toggled once, from on to off; Quality is clicked
        // twice, ending at level 2 with a frame rate of 30.
        foreach (var button in new[] { "Sound", "Vibration", "Music", "Quality", "Quality", "Policy", "CreditsButton" })
            Player.Click("Settings/" + button);
        Assert.False(game.settings.soundEnabled || game.settings.vibrationEnabled || game.settings.musicEnabled);
        // The muted flag is private, so it is read by reflection.
        Assert.True((bool)typeof(SoundController).GetField("muted", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Object.FindObjectOfType<SoundController>()));
        Assert.Null(Object.FindObjectOfType<AmbientMusic>());
        Assert.Equal((2, 30, "Quality: low"), (game.settings.qualityLevel, Application.targetFrameRate, Text("Settings/Quality/Text")));
        Assert.Equal("https://studio.example/privacy.html", Application.openedURLs.Last());
        Assert.Equal(2, Object.FindObjectsOfType<TMPro.TMP_Text>().Count(t => t.name == "CreditsRow(Clone)"));
        Player.Click("Credits/Close");
        // The credits panel is checked only after half a second of game time has passed since its
        // close was clicked.
        Player.Wait(0.5f);
        Assert.False(Shown("Settings/Credits"));
        Player.Click("Settings/Leaderboard");
        Assert.Equal(GPGSIds.leaderboard_highest_towers, PlayGamesPlatform.Instance.ShownLeaderboard);
        // Opening the leaderboard also closes the settings screen.
        Assert.False(Shown("Settings"));

        // Restarting on the same save must bring back the sound setting, the frame rate and the
        // absence of ambient music.
        game = Start(Application.persistentDataPath);
        Assert.False(game.settings.soundEnabled);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Null(Object.FindObjectOfType<AmbientMusic>());
    }

    [Fact]
    public void ConsentIsAskedAtTheFirstStartUntilAcceptedAndTheAnswerReachesAnalytics()
    {
        Start();
        Assert.True(Shown("Consent"));
        Player.Click("Consent/Link");
        Assert.Equal("https://studio.example/privacy.html", Application.openedURLs.Last());
        Player.Click("Consent/Accept");
        Assert.False(Shown("Consent"));
        Assert.Contains(FirebaseAnalytics.Events, e => e.Name == "user_consent");

        // A restart on the saved answer must not ask for consent again.
        Start(Application.persistentDataPath);
        Assert.False(Shown("Consent"));
    }

    [Fact]
    public void RateUsLightsTheStarsSendsThreeOrMoreToTheStoreAndIsNotAskedAgain()
    {
        var game = Start();
        Player.Click("Accept");
        Player.Click("RateUsButton");
        // Send cannot be clicked before a star has been chosen, so Click reports false.
        Assert.False(Player.Click("RateUs/Send"));
        Player.Click("RateUs/Star2");
        Player.Wait(0.2f);
        // Choosing star 2 lights stars 1 and 2 and leaves star 3 with no sprite, whose name then
        // reads as null through the ?. operator.
        Assert.Equal(new[] { "Sprites/StarLit", "Sprites/StarLit", null }, Enumerable.Range(1, 3).Select(i => Player.Find("RateUs/Star" + i).GetComponent<Image>().sprite?.name));
        // Four stars, being three or more, open the store page, and afterwards both the dialog and
        // its button are hidden.
        Player.Click("RateUs/Star4");
        Player.Wait(1f);
        Assert.StartsWith("market://details?id=", Application.openedURLs.Last());
        Assert.False(Shown("RateUs") || Shown("RateUsButton"));

        Start(Application.persistentDataPath);
        Assert.False(Shown("RateUsButton"));
    }

    [Fact]
    public void TheLoadingScreenShowsUntilTheGameIsReadyAndWhenAskedShowsATipAWhile()
    {
        // With zero frames the loading screen is seen before the first update, and a single frame
        // is enough to hide it.
        TestGame.Start(frames: 0);
        Assert.True(Shown("LoadingScreen"));
        Player.Frames(1);
        Assert.False(Shown("LoadingScreen"));

        // Showing it on request fills its text with either the word Loading or one of the listed
        // tips.
        GameRoot.Instance.ShowLoadingScreen(true);
        Player.Frames(3);
        Assert.Contains(Text("LoadingScreen/Loading/Text"), new[] { "Loading", "Every floor is built block by block", "Upgrade the types you build most",
            "Skipping a floor type? Its blocks come back later", "Not evolving a type keeps its floors cheap", "Not just a baby tower any more", "Don't skip the bonus floors" });
        // After 2.5 seconds the screen is hidden again on its own.
        Player.Wait(2.5f);
        Assert.False(Shown("LoadingScreen"));
    }

    [Fact]
    public void TheNoInternetOverlayShowsWhileUnreachableAndATapWhileOnlineDoesNotLeaveItUp()
    {
        Start();
        Application.internetReachability = NetworkReachability.NotReachable;
        // Two frames pass before the overlay clone is checked.
        Player.Frames(2);
        Assert.True(Shown("NoInternet/Foreground(Clone)"));
        Assert.Equal("Please, check your internet access!", Text("NoInternet/Text"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Player.Frames(1);
        Assert.False(Shown("NoInternet/Foreground(Clone)"));
        // A tap after the connection is back must show the overlay neither as a clone nor as the
        // base object.
        Player.Tap(5, 5);
        Assert.False(Shown("NoInternet/Foreground(Clone)") || Shown("NoInternet/Foreground"));
    }
}
