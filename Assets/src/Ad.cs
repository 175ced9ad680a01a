using System;
using UnityEngine;
using com.adjust.sdk;

public class Ad : MonoBehaviour
{
    public static readonly string REWARDED = "REWARDED";

    public static readonly string INTERSTITIAL = "INTERSTITIAL";

    public static float INTERSTITIAL_TIME_GAP = 60f; //60second

    private static readonly string USER_CONSENT = "user_consent";

    private readonly string API_KEY = "YOUR_MAX_SDK_KEY";
    private int retryAttemptRewarded;
    private int retryAttemptInterstitial;

    private readonly string rewardedAdUnitId = "YOUR_REWARDED_AD_UNIT_ID";
    private readonly string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private Action<bool> callback;
    private Action error;
    private Action loaded;

    private bool isPending;
    private bool isLastClicked;
    private bool isRewardReceived;

    private AdPlacement lastPlacement;

    private static Ad instance;

    private float lastInterstitialTime; //Son interstitial reklam zamanını tutar
    private float lastRewardedTime; //Son rewarded reklam zamanını tutar
    //Ad playback status.
    public static bool IsPlaying; //Bu, diğer sınıflarde erişilebilir.

    private bool isInterstitialLoaded;
    private bool isRewardedLoaded;

    public GameObject appsFlyer;

    // Sahne açıldığında ilk çalışan Unity methodları
    // Start methodu gibi ancak Start methodundan önce çalışır.
    private void Awake()
    {
        // The static methods reach this object through instance, so they must not run before Awake
        // has set it.
        instance = this;

        // GetInt returns 0 for a missing key, so consent is reported on the first launch and the
        // stored 1 stops it from being sent again.
        if (PlayerPrefs.GetInt(USER_CONSENT) == 0)
        {
            Adjust.OnConsentFormAccepted();

            PlayerPrefs.SetInt(USER_CONSENT, 1);
        }

        InitializeAds(null, false);
    }

    //Video reklam başladığında çalışan method.
    private void Started()
    {
        Controller.sound.SetSoundsEnabled(false); // Sesleri kapatır
        Controller.ambient.SetMusic(false);
        IsPlaying = true; // reklamın oynatılıp oynatılmadığını kontrol eder
        logger.Log("Ad playback started");
    }

    //Video reklam bittiğinde çalışan method.
    private void Finished()
    {
        Controller.sound.SetSoundsEnabled(GameController.Instance.settings.soundEnabled); // Sesleri açar
        Controller.ambient.SetMusic(GameController.Instance.settings.musicEnabled);
        IsPlaying = false;

        logger.Log("Ad playback finished");
    }

    private bool IsLoadedRewardedAd()
    {
        return isRewardedLoaded;
    }

    private void ShowRewardedAd()
    {
        if (isRewardedLoaded)
        {
            MaxSdk.ShowRewardedAd(rewardedAdUnitId);
        }
    }

    private bool IsLoadedInterstitialAd()
    {
        return IsItTimeForInterstitial() && isInterstitialLoaded && !GameController.Instance.settings.noAdsBought;
    }

    private void ShowInterstitialAd()
    {
        if (isInterstitialLoaded)
        {
            MaxSdk.ShowInterstitial(interstitialAdUnitId);
        }
    }

    //AppLovin SDK'sını ve Gerekli analitikleri dönüşüm veya reklam ayarları gibi işlemleri kuran method
    private void InitializeAds(MaxSdkBase.SdkConfiguration sdkConfiguration, bool showConsentDialog)
    {
        MaxSdkCallbacks.OnSdkInitializedEvent += configuration => { logger.Log("MAX SDK Initialized"); };

        // Initialize MAX SDK
        MaxSdk.SetSdkKey(API_KEY);
        // Ad callbacks are subscribed after InitializeSdk, and each call of this method adds
        // another handler for every event.
        MaxSdk.InitializeSdk();

        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnRewardedAdLoadedEvent;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnRewardedAdFailedEvent;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnRewardedAdDisplayedEvent;
        MaxSdkCallbacks.Rewarded.OnAdClickedEvent += OnRewardedAdClickedEvent;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnRewardedAdDismissedEvent;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnRewardedAdFailedToDisplayEvent;
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnRewardedAdReceivedRewardEvent;

        MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += OnInterstitialLoadedEvent;
        MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += OnInterstitialFailedEvent;
        MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += InterstitialFailedToDisplayEvent;
        MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += OnInterstitialDismissedEvent;
        MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += OnInterstitialDisplayedEvent;
        MaxSdkCallbacks.Interstitial.OnAdClickedEvent += OnInterstitialClickedEvent;

        // Load the first rewarded ad and interstitial
        LoadRewardedAd();
        LoadInterstitial();
    }

    //Reklam yükleme eventlerinin başlangıcı
    //Reward loaded methodu
    //Method reklamı yüklemeye çalışır başarısızsa yeniden deneme planlanır
    private void LoadRewardedAd()
    {
        MaxSdk.LoadRewardedAd(rewardedAdUnitId);
    }

    //Event reklam başarıyla yüklendiği zaman çalışır
    private void OnRewardedAdLoadedEvent(string adUnitId)
    {
        isRewardedLoaded = true;
        logger.Log("Rewarded_Loaded");
        retryAttemptRewarded = 0; //Tekrar denenme sayısı 0'lanır
    }

    //Rewarded Reklam yüklenmesi başarısız olursa çalışır.
    private void OnRewardedAdFailedEvent(string adUnitId, int errorCode)
    {
        isRewardedLoaded = false;
        retryAttemptRewarded++;
        // Delay doubles per failed attempt and is capped at 2^6. Example: attempts 1, 2, 3 wait 2,
        // 4, 8 seconds; attempt 6 and later always wait 64 seconds.
        double retryDelay = Math.Pow(2, Math.Min(6, retryAttemptRewarded));
        logger.LogError("Rewarded_Loaded_Failed", $"error: {errorCode} time: {retryDelay}");

        // Invoke calls by method name, so renaming LoadRewardedAd without updating nameof here
        // would stop the retry.
        Invoke(nameof(LoadRewardedAd), (float)retryDelay);
    }

    //Reklam oynatmadan önce hata olursa
    private void OnRewardedAdFailedToDisplayEvent(string adUnitId, int errorCode)
    {
        Cancel();
        isRewardedLoaded = false;
        retryAttemptRewarded++;
        double retryDelay = Math.Pow(2, Math.Min(6, retryAttemptRewarded));
        logger.LogError("Rewarded_Listener_Failed_Display", $"error: {errorCode} time: {retryDelay}");
        Invoke(nameof(LoadRewardedAd), (float)retryDelay);
    }

    //Reklam gösterildiğinde
    private void OnRewardedAdDisplayedEvent(string adUnitId)
    {
        Started();
    }

    //Reklama tıklandığında
    private void OnRewardedAdClickedEvent(string adUnitId)
    {
    }

    //Reklam kapanırsa
    private void OnRewardedAdDismissedEvent(string adUnitId)
    {
        // The next ad is requested before the callback runs, so a caller that asks again right
        // away is already waiting on a fresh load.
        LoadRewardedAd();
        Finished();
        isPending = false;

        // The callback runs once per dismissal and is then dropped; a dismissal without a stored
        // callback does nothing here.
        callback?.Invoke(isRewardReceived);
        callback = null;
    }

    //Reklam ödülü alındığında
    private void OnRewardedAdReceivedRewardEvent(string adUnitId, MaxSdkBase.Reward reward)
    {
        // Stays true until the next PlayRewardInstance resets it, so the dismissal callback
        // reports whether this showing granted a reward.
        isRewardReceived = true;
    }

    #region Interstitial Video

    private void LoadInterstitial()
    {
        MaxSdk.LoadInterstitial(interstitialAdUnitId);
    }

    private void OnInterstitialLoadedEvent(string adUnitId)
    {
        isInterstitialLoaded = true;
        logger.Log("Interstitial_Loaded");
        // Restarts the interstitial gap on every successful load, so one can be shown only once
        // INTERSTITIAL_TIME_GAP seconds have passed since the last load, not since the last
        // display.
        lastInterstitialTime = Time.time;

        lastRewardedTime = Time.time;

        retryAttemptInterstitial = 0;
    }

    private void OnInterstitialFailedEvent(string adUnitId, int errorCode)
    {
        isInterstitialLoaded = false;
        retryAttemptInterstitial++;
        double retryDelay = Math.Pow(2, Math.Min(6, retryAttemptInterstitial));
        logger.LogError("Interstitial_Loaded_Failed", $"error: {errorCode} time: {retryDelay}");
        Invoke(nameof(LoadInterstitial), (float)retryDelay);
    }

    private void InterstitialFailedToDisplayEvent(string adUnitId, int errorCode)
    {
        isInterstitialLoaded = false;
        retryAttemptInterstitial++;
        double retryDelay = Math.Pow(2, Math.Min(6, retryAttemptInterstitial));
        logger.LogError("Interstitial_Listener_Failed_Display", $"error: {errorCode} time: {retryDelay}");
        Invoke(nameof(LoadInterstitial), (float)retryDelay);
    }

    private void OnInterstitialDismissedEvent(string adUnitId)
    {
        // Interstitial dismissal starts the next load and ends the playback like a rewarded one.
        LoadInterstitial();
        Finished();
    }

    private void OnInterstitialClickedEvent(string adUnitId)
    {
    }

    private void OnInterstitialDisplayedEvent(string adUnitId)
    {
        Started();
    }

    #endregion

    #region Public Methods

    //Ad gösterileceği zaman kullanacağımız method. reklam türüne vs. göre farklı methodlar kullanabiliriz.
    //Hata mesajı veya reklam gösterildiğini haber verebiliriz..
    public static void PlayReward(AdPlacement placement, Action<bool> callback = null,
        Action error = null, Action loaded = null)
    {
        instance.PlayRewardInstance(placement, callback, error,
            loaded); //Rewarded reklamları göstermek için yardımcı method
    }

    public static void PlayInterstitial(AdPlacement placement)
    {
        instance.PlayInterstitialInstance(placement);
    }

    public static void LoadReward()
    {
        instance.LoadRewardedAd();
    }

    public static bool IsRewardedLoaded()
    {
        return instance.IsLoadedRewardedAd();
    }

    public static float GetLastAdTime()
    {
        // Returns the time of the last interstitial load, in Time.time seconds.
        return instance.lastInterstitialTime; //zamanı döndüren yardımcı method
    }

    public static void Cancel()
    {
        // Runs the error action once and clears it along with loaded; the rewarded callback is
        // left in place.
        instance.isPending = false;
        instance.error?.Invoke();
        instance.error = null;
        instance.loaded = null;
    }

    #endregion

    //Ad play belirtilen reklamı gösterir
    private void PlayRewardInstance(AdPlacement placement, Action<bool> callback = null,
        Action error = null, Action loaded = null)
    {
        logger.Log("Reward_Clicked_placement", placement);

        // Tracking
        AdjustEvent adjustEvent = new AdjustEvent(AdjustTokens.REWARD_WATCHED);
        // Tracking is sent on every request, even when no ad is shown afterward.
        Adjust.trackEvent(adjustEvent);
        appsFlyer.GetComponent<AppsFlyerObjectScript>().SendEvent(AppsFlyerTokens.REWARD_WATCHED);

        //Eğer callback ALL_FAILED ise lastPlacement.None atılır
        lastPlacement = callback == UIButton.ALL_FAILED ? AdPlacement.None : placement;

        if (isPending || !IsLoadedRewardedAd())
        {
            error?.Invoke();
            return;
        }

        //Eğer callback varsa atanır Başka bir işlem için gerekebilir
        if (callback != null)
        {
            this.callback = callback;
            this.error = error;
            this.loaded = loaded;
        }

        // Reset before showing, so a reward from an earlier showing is not reported for this one.
        isRewardReceived = false;
        isPending = true;

        ShowRewardedAd();
    }

    private void PlayInterstitialInstance(AdPlacement placement)
    {
        logger.Log("Interstitial_Clicked_placement" + placement);

        // Tracking
        AdjustEvent adjustEvent = new AdjustEvent(AdjustTokens.INTERSTITIAL_PLAYED);
        Adjust.trackEvent(adjustEvent);
        appsFlyer.GetComponent<AppsFlyerObjectScript>().SendEvent(AppsFlyerTokens.INTERSTITIAL_PLAYED);

        // Shows only when the time gap has passed and an interstitial is loaded; otherwise the
        // request is dropped without any callback.
        if (IsLoadedInterstitialAd()) // will return if we have a Video ad
        {
            ShowInterstitialAd();
        }
    }

    //İnterstitial reklamın yüklenme zamanı kontrol edilir
    //Son Interstitial ile şimdiki Interstitial zaman aralığı kontrol edilir gereken zaman bitmişse true
    private bool IsItTimeForInterstitial()
    {
        // Time.time is seconds since startup and lastInterstitialTime starts at 0, so before the
        // first load this is true once a minute of play has passed. Example: loaded at 100, asked
        // at 150 gives 50 < 60, false; asked at 160 gives true.
        return Time.time - lastInterstitialTime >= INTERSTITIAL_TIME_GAP;
    }
}
