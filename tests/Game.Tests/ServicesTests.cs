/*
 * Tests of the services layer: analytics, remote config, environments, leaderboards, ads,
 * notifications and purchases. Each case is set up through static hooks on the SDK classes
 * (Publish, SignIn, LoadsFail, Pays, Scheduled) before or during a start, and results are read
 * from recorded analytics events, settings and ad state. Start brings the static state of the game
 * back to a first launch before every run, because statics are not cleared by the engine reset.
 * Restarting with Application.persistentDataPath reuses the save to check what persists.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using GooglePlayGames;
using Unity.Services.Core.Environments.Internal;
using Unity.Services.Core.Internal;
using Unity.Notifications.Android;
using UnityEngine.Purchasing.Default;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    /// <summary>A new start of the app: its statics as after loading, the scene, the frames.</summary>
    static void Start(string data = null)
    {
        // Private statics of Analytics and Leaderboards keep their values from one test to the
        // next, so they are written back here before each start.
        Reset(typeof(Analytics), "isFbInitCalled", false);
        // AuthStatus is a private nested enum, so its value is built with Enum.ToObject from the
        // type that reflection finds.
        Reset(typeof(Leaderboards), "status", Enum.ToObject(typeof(Leaderboards).GetNestedType("AuthStatus", BindingFlags.NonPublic), 1));
        Reset(typeof(Leaderboards), "currentLeaderboardId", null);
        FirebaseAnalytics.Events.Clear();
        MaxSdk.Reset();
        TestGame.Start(data, 2);
    }

    /// <summary>
    /// GetField gives null for an unknown name, so a misspelled field makes SetValue throw and
    /// fails the test.
    /// </summary>
    static void Reset(Type type, string field, object value) => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

    [Fact]
    public void TheStartReachesFirebaseAnalytics()
    {
        Start();
        // Only the first four events are taken, so this checks their order without fixing what
        // comes later.
        Assert.Equal(new[] { "initialize", "test_params", "language", "show_consent" }, FirebaseAnalytics.Events.Select(e => e.Name).Take(4));
    }

    [Fact]
    public void AFetchedRemoteValueIsAppliedAndReported()
    {
        // The value is published before Start so that the fetch at startup finds it; it is set
        // back to null afterwards so that later tests read defaults.
        FirebaseRemoteConfig.DefaultInstance.Publish("balance", "{\"Type\": 2}");
        Start();
        FirebaseRemoteConfig.DefaultInstance.Publish("balance", null);

        Assert.Equal(Enums.BalanceType.NEW, RemoteConfig.GetBalanceType());
        var balance = FirebaseAnalytics.Events.Single(e => e.Name == "test_params").Parameters.Single(p => p.Name == "balance");
        // The same fetched value must show both in RemoteConfig and in the balance parameter of
        // the test_params event.
        Assert.Equal("NEW", balance.Value);
    }

    [Fact]
    public void AMissingRemoteValueGivesItsDefault()
    {
        Start();
        // With nothing published, each getter falls back to its default.
        Assert.Equal(CameraTest.CAMERA_OLD, RemoteConfig.GetCameraType());
        Assert.Equal(Enums.InterstitialType.ONLY_AFTER_WIN, RemoteConfig.GetInterstitialType());
        Assert.Equal(new[] { 0, 1 }, RemoteConfig.GetNotifications());
    }

    [Fact]
    public void TheServicesKnowTheCurrentEnvironment()
    {
        Start();
        Assert.Equal("production", CoreRegistry.Instance.GetServiceComponent<IEnvironments>().Current);
    }

    [Fact]
    public void ThePlayerIsSignedInAtTheStartGetsARankReportsAndSeesTheBoard()
    {
        string board = GPGSIds.leaderboard_highest_towers;
        // The sign-in hook gets the player's id, the board and three scores, so Start can sign in
        // and load a rank.
        PlayGamesPlatform.SignIn("bob", board, ("rival", 100), ("leader", 1000), ("bob", 500));
        Start();
        Assert.Equal("bob", Leaderboards.UserName);
        Assert.Equal(6, Leaderboards.UserRank);

        // The rank is expected to move from 6 to 5 once a higher score is reported and the scores
        // are loaded again.
        Leaderboards.Report(2000);
        Leaderboards.GetScores();
        Assert.Equal(5, Leaderboards.UserRank);
        Player.Click("Accept");
        Player.Click("SettingsButton");
        Player.Click("Settings/Leaderboard");
        Assert.Equal(board, PlayGamesPlatform.Instance.ShownLeaderboard);
    }

    [Fact]
    public void ASignInThatFailsAtTheStartIsTriedAgainByTheNextReport()
    {
        string board = GPGSIds.leaderboard_highest_towers;
        // A null user makes the sign-in at startup fail, which leaves the user name empty.
        PlayGamesPlatform.SignIn(null);
        Start();
        Assert.Equal("", Leaderboards.UserName);

        PlayGamesPlatform.SignIn("bob", board, ("rival", 100));
        // Now that sign-in can succeed, Report must sign in again before it submits, which gives
        // the player's name and a stored score of 500.
        Leaderboards.Report(500);
        Assert.Equal("bob", Leaderboards.UserName);
        long kept = 0;
        PlayGamesPlatform.Instance.LoadScores(board, GooglePlayGames.BasicApi.LeaderboardStart.TopScores, 10, default, default,
            data => kept = data.Scores.Single(s => s.userID == "bob").value);
        Assert.Equal(500, kept);
    }

    /// <summary>
    /// Reads the same private muted flag as the screen tests do.
    /// </summary>
    static bool Muted() => (bool)typeof(SoundController).GetField("muted", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<SoundController>());

    [Fact]
    public void ARewardedAdPaysOnlyWhenWatchedToTheEndWithSoundMutedWhileItPlays()
    {
        Start();
        // After eleven seconds Speed is clicked; while its rewarded ad plays, sound is muted and
        // the ambient music object is gone.
        Player.Wait(11f);
        Player.Click("Speed");
        Assert.True(Muted() && Ad.IsPlaying && Player.Find("AmbientMusic(Clone)") == null);
        Player.Click("ShopButton");
        Player.Click("Shop/freeGems");
        Player.Wait(MaxSdk.AdTime);
        Assert.True(GameRoot.Instance.speed.isEnabled);
        // The shop clicks made while the ad was playing grant no gems: hard is still 0 once the ad
        // ends and the speed is on.
        Assert.Equal(0, (int)GameController.Instance.hard);
        Assert.False(Muted() || Ad.IsPlaying);
        Assert.NotNull(Player.Find("AmbientMusic(Clone)"));
        Player.Click("Shop/freeGems");

        bool? paid = null;
        Player.Wait(1f);
        // This ad is closed after two seconds, before its end, so the callback reports false.
        Ad.PlayReward(AdPlacement.DRONE, result => paid = result);
        Player.Wait(2f);
        MaxSdk.CloseAd();
        Assert.False(paid);
    }

    [Fact]
    public void AFailedLoadIsRetriedAndTheInterstitialWaitsForItsGap()
    {
        Start();
        // Loads fail for one second, and the rewarded ad is only loaded once a retry runs after
        // failures are turned off.
        MaxSdk.LoadsFail = true;
        Player.Wait(1f);
        Assert.False(Ad.IsRewardedLoaded());
        MaxSdk.LoadsFail = false;
        Player.Wait(4f);
        Assert.True(Ad.IsRewardedLoaded());

        // Thirty taps finish the tap challenge.
        void Win()
        {
            Player.Click("TapChallengeButton");
            for (int i = 0; i < 30; i++)
                Player.Tap(100, 100);
        }
        Win();
        // The first win plays no interstitial; only after INTERSTITIAL_TIME_GAP has passed does a
        // second win start one, with sound muted.
        Assert.False(Ad.IsPlaying);
        Player.Click("Result/topButton");
        Player.Wait(Ad.INTERSTITIAL_TIME_GAP);
        Win();
        Assert.True(Ad.IsPlaying && Muted());
    }

    [Fact]
    public void AFailedRewardedLoadNeitherBlocksTheInterstitialNorIsTakenForLoadedByIt()
    {
        Start();
        Player.Wait(1.5f);
        // The rewarded ad is played and its loads then fail for AdTime plus 40 seconds before
        // failures stop.
        Ad.PlayReward(AdPlacement.DRONE);
        MaxSdk.LoadsFail = true;
        Player.Wait(MaxSdk.AdTime + 40f);
        MaxSdk.LoadsFail = false;
        Player.Wait(15f);
        // The interstitial must still start after the rewarded failures.
        Ad.PlayInterstitial(AdPlacement.TAP_CHALLENGE);
        Assert.True(Ad.IsPlaying);
        Player.Wait(MaxSdk.AdTime + 1.5f);
        // Once it ends, the interstitial's load must not leave the rewarded ad reported as loaded.
        Assert.False(Ad.IsPlaying || Ad.IsRewardedLoaded());
    }

    [Fact]
    public void RemindersAndTheQueueEndAreScheduledAndRemovedAndAnOpenFromOneIsReported()
    {
        Start();
        // The 100 coins added here pay for the floor build, which starts the queue that the last
        // reminder reports on.
        GameController.Instance.money += 100;
        Player.Click("FastBuild/Floor1/Visible/Build");
        // Pausing schedules three reminders and the end of the queue, in the order listed.
        Player.Pause(true);
        var titles = AndroidNotificationCenter.Scheduled.Select(n => n.Notification.Title);
        Assert.Equal(new[] { "Your tower misses you", "Money is piling up", "Time to build!", "The queue is done" }, titles);

        // The app is opened from the fourth notification and restarted, which must report
        // end_of_the_queue and leave the other three scheduled.
        AndroidNotificationCenter.OpenFrom(AndroidNotificationCenter.Scheduled[3].Id);
        Start();
        var opened = FirebaseAnalytics.Events.Single(e => e.Name == "opened_from_notification").Parameters[0];
        Assert.Equal("end_of_the_queue", opened.Value);
        Assert.Equal(3, AndroidNotificationCenter.Scheduled.Count);
        // Resuming removes every scheduled notification.
        Player.Pause(false);
        Assert.Empty(AndroidNotificationCenter.Scheduled);
    }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothingAPaidOneIsAppliedAndSavedAndARestoreBringsItBack()
    {
        // After Store.Reset the store does not pay, so the first purchase fails and grants no
        // gems.
        Store.Reset();
        Start();
        bool? bought = null;
        InAppPurchases.instance.BuyGemsPack(3, result => bought = result);
        // Each wait of 51 seconds gives a purchase time to finish.
        Player.Wait(51f);
        Assert.False(bought);
        Assert.Equal(0, (int)GameController.Instance.hard);

        Store.Pays = true;
        InAppPurchases.instance.BuyGemsPack(3, result => bought = result);
        Player.Wait(51f);
        Player.Click("SettingsButton");
        // No-ads is bought as well, so both purchases are saved.
        Player.Click("NoAds");
        Player.Wait(51f);
        Assert.True(bought);
        Assert.Contains("payment_succeed", FirebaseAnalytics.Events.Select(e => e.Name));

        // A restart on the same save brings back 5000 gems and the no-ads flag.
        Start(Application.persistentDataPath);
        Assert.Equal(5000, (int)GameController.Instance.hard);
        Assert.True(GameController.Instance.settings.noAdsBought);

        // On a new save, Restore brings back the no-ads purchase but not the gems, which stay at
        // 0.
        Start();
        Player.Click("SettingsButton");
        Player.Click("Restore");
        Player.Wait(51f);
        Assert.Equal(0, (int)GameController.Instance.hard);
        Assert.True(GameController.Instance.settings.noAdsBought);
        // The store is reset again so that Pays does not carry over into other tests.
        Store.Reset();
    }
}
