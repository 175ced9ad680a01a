using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using Unity.Services.Core.Environments.Internal;
using Unity.Services.Core.Internal;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    /// <summary>A new start of the app: its statics as after loading, the scene, the frames.</summary>
    static void Start()
    {
        typeof(Analytics).GetField("isFbInitCalled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        FirebaseAnalytics.Events.Clear();
        Engine.Reset();
        new GameObject("GameRoot", typeof(GameRoot));
        Player.Frames(2);
    }

    [Fact]
    public void TheStartReachesFirebaseAnalytics()
    {
        Start();
        Assert.Equal(new[] { "initialize", "test_params", "show_consent" }, FirebaseAnalytics.Events.Select(e => e.Name));
    }

    [Fact]
    public void AFetchedRemoteValueIsAppliedAndReported()
    {
        FirebaseRemoteConfig.DefaultInstance.Publish("balance", "{\"Type\": 2}");
        Start();
        FirebaseRemoteConfig.DefaultInstance.Publish("balance", null);

        Assert.Equal(Enums.BalanceType.NEW, RemoteConfig.GetBalanceType());
        var balance = FirebaseAnalytics.Events.Single(e => e.Name == "test_params").Parameters.Single(p => p.Name == "balance");
        Assert.Equal("NEW", balance.Value);
    }

    [Fact]
    public void AMissingRemoteValueGivesItsDefault()
    {
        Start();
        Assert.Equal(CameraTest.CAMERA_OLD, RemoteConfig.GetCameraType());
        Assert.Equal(Enums.InterstitialType.ONLY_AFTER_WIN, RemoteConfig.GetInterstitialType());
        Assert.Equal(new[] { 0, 1, 2 }, RemoteConfig.GetNotifications());
    }

    [Fact]
    public void TheServicesKnowTheCurrentEnvironment()
    {
        Start();
        Assert.Equal("production", CoreRegistry.Instance.GetServiceComponent<IEnvironments>().Current);
    }
}
