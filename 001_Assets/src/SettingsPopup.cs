using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings panel. Each toggle writes straight into SaveDataManager data, and OnEnable reapplies
/// the saved values so the UI and audio match them every time it opens.
/// </summary>
public class SettingsPopup : MonoBehaviour
{
    [SerializeField] Image soundImage;
    [SerializeField] Button soundButton;
    [SerializeField] TextMeshProUGUI soundText;
    [SerializeField] Image vibrationImage;
    [SerializeField] Button vibrationButton;
    [SerializeField] TextMeshProUGUI vibrationText;
    [SerializeField] Image musicImage;
    [SerializeField] Button musicButton;
    [SerializeField] TextMeshProUGUI musicText;
    [SerializeField] Button policyButton;

    /// <summary>
    /// Index 0 is the "on" sprite and 1 the "off" sprite for all three toggles.
    /// </summary>
    [SerializeField] Sprite[] buttons;

    [SerializeField] Button leadersButton;
    [SerializeField] Button restorePurchases;
    [SerializeField] Button discordButton;
    [SerializeField] Button disableAdsButton;
    [SerializeField] TextMeshProUGUI disableAdsText;
    [SerializeField] Material disabledAdsMaterial;
    [SerializeField] GameObject disableAdsIcon;
    [SerializeField, ColorUsage(true)] Color disabledAdsColor;

    [SerializeField] Button qualityButton;
    [SerializeField] TextMeshProUGUI qualityButtonText;
    [SerializeField] TextMeshProUGUI leaderboardText;
    [SerializeField] TextMeshProUGUI restorePurchasesText;
    [SerializeField] TextMeshProUGUI discordText;
    [SerializeField] TextMeshProUGUI contactText;
    [SerializeField] Button creditsButton;
    [SerializeField] Button creditsClose;
    [SerializeField] GameObject creditsRowItem;
    [SerializeField] Transform creditsContent;
    [SerializeField] RectTransform creditsParent;

    private Dictionary<string, string[]> credits;
    private bool isCreditsCreated = false;

    void Start()
    {
        soundButton.onClick.AddListener(ToggleSound);
        vibrationButton.onClick.AddListener(ToggleVibration);
        musicButton.onClick.AddListener(ToggleMusic);
        policyButton.onClick.AddListener(GoToPolicy);

        leadersButton.onClick.AddListener(OpenLeaders);
        disableAdsButton.onClick.AddListener(BuyDisableAds);

        restorePurchases.onClick.AddListener(RestorePurchases);
        discordButton.onClick.AddListener(GoToDiscord);

        qualityButton.onClick.AddListener(ChangeQualitySettings);

        creditsButton.onClick.AddListener(ShowCredits);
        creditsClose.onClick.AddListener(CloseCredits);

        Localize();
    }

    void OnEnable()
    {
        // These setters also apply the listener volume and mixer, so audio follows the save data
        // whenever the popup opens.
        SetSound(SaveDataManager.instance.data.soundEnabled);
        SetVibration(SaveDataManager.instance.data.vibrationEnabled);
        SetMusic(SaveDataManager.instance.data.musicEnabled);
        DisableAds();
        SetQuality(SaveDataManager.instance.data.qualityLevel);
    }

    void OnDisable()
    {
        // Closing the popup by any path, leaderboard included, hides the HUD bonus button.
        HUD.Instance.bonusButton.gameObject.SetActive(false);
    }

    void ToggleSound()
    {
        SetSound(!SaveDataManager.instance.data.soundEnabled);
    }

    void ToggleVibration()
    {
        SetVibration(!SaveDataManager.instance.data.vibrationEnabled);
    }

    void ToggleMusic()
    {
        SetMusic(!SaveDataManager.instance.data.musicEnabled);
    }

    void GoToPolicy()
    {
        Application.OpenURL("https://studio.example/privacy.html");
    }

    void PolicyButtonLongClick()
    {
    }

    void SetSound(bool enabled)
    {
        SaveDataManager.instance.data.soundEnabled = enabled;
        soundImage.sprite = buttons[enabled ? 0 : 1];
        // Sound silences all audio through the global listener volume. Music only moves the
        // "Music" mixer parameter.
        AudioListener.volume = enabled ? 1 : 0;
    }

    void SetVibration(bool enabled)
    {
        SaveDataManager.instance.data.vibrationEnabled = enabled;
        vibrationImage.sprite = buttons[enabled ? 0 : 1];
    }

    void SetMusic(bool enabled)
    {
        SaveDataManager.instance.data.musicEnabled = enabled;
        musicImage.sprite = buttons[enabled ? 0 : 1];
        MusicManager.instance.mixer.SetFloat("Music", enabled ? MusicManager.instance.normalVolume : MusicManager.instance.mutedVolume);
    }

    void OpenLeaders()
    {
        PlayServicesManager.instance.ShowLeaderboardUI();
        // Closing after requesting the leaderboard also runs OnDisable.
        gameObject.SetActive(false);
    }

    void RestorePurchases()
    {
        IAPManager.instance.RestorePurchases();
    }

    void GoToDiscord()
    {
        Application.OpenURL(LocalizationSystem.Instance.GetLocalizedValue("DISCORD_URL"));
    }

    void BuyDisableAds()
    {
        IAPManager.instance.BuyNoAds();
    }

    public void DisableAds()
    {
        bool bought = SaveDataManager.instance.data.noAdsBought;
        // When not bought, only interactable and the icon are set. The material and text colour
        // are changed only in the bought branch.
        disableAdsButton.interactable = !bought;
        disableAdsIcon.SetActive(!bought);
        if (bought)
        {
            disableAdsButton.image.material = disabledAdsMaterial;
            disableAdsText.color = disabledAdsColor;
        }
    }

    public void HideAdsButton()
    {
        SaveDataManager.instance.data.noAdsBought = false;
        SetQuality(SaveDataManager.instance.data.qualityLevel);
        DisableAds();
        disableAdsButton.gameObject.SetActive(false);
        SaveDataManager.instance.SaveAll();
    }

    void ChangeQualitySettings()
    {
        // Cycles 0, 1, 2, 0. For example, level 2 becomes 0.
        SetQuality((SaveDataManager.instance.data.qualityLevel + 1) % 3);
    }

    /// <summary>
    /// Level 0 uses Unity quality index 1 at 60 fps, level 1 uses index 0 at 60 fps, and any other
    /// value uses index 0 at 30 fps. The label key is "QualitySettingsOption" plus the level, e.g.
    /// QualitySettingsOption2.
    /// </summary>
    void SetQuality(int quality)
    {
        SaveDataManager.instance.data.qualityLevel = quality;
        if (quality == 0)
        {
            Application.targetFrameRate = 60;
            QualitySettings.SetQualityLevel(1);
        }
        else if (quality == 1)
        {
            Application.targetFrameRate = 60;
            QualitySettings.SetQualityLevel(0);
        }
        else
        {
            Application.targetFrameRate = 30;
            QualitySettings.SetQualityLevel(0);
        }

        qualityButtonText.text = LocalizationSystem.Instance.GetLocalizedValue("QualitySettingsButton") + LocalizationSystem.Instance.GetLocalizedValue("QualitySettingsOption" + quality);
    }

    public void Localize()
    {
        leaderboardText.text = LocalizationSystem.Instance.GetLocalizedValue("Leaderboard");
        restorePurchasesText.text = LocalizationSystem.Instance.GetLocalizedValue("RestorePurchases");
        discordText.text = LocalizationSystem.Instance.GetLocalizedValue("Discord");
        contactText.text = LocalizationSystem.Instance.GetLocalizedValue("Contact");
        // The price is looked up only while the button is active. HideAdsButton deactivates it.
        if(disableAdsButton.gameObject.activeSelf)
            disableAdsText.text = IAPManager.instance.GetLocalizedPrice(IAPManager.instance.purchases.enumerable["noAds"]);
    }

    void CreateCredits()
    {
        // Rows are built once per popup instance; later calls return here.
        if (isCreditsCreated)
            return;

        isCreditsCreated = true;

        // The localized text stores line breaks as a literal backslash-n. They become real
        // newlines before the text is parsed as JSON mapping each heading to its names.
        var creditsLocalized = LocalizationSystem.Instance.GetLocalizedValue("Credits").Replace("\\n", "\n");
        var newcredits = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(creditsLocalized);

        foreach (var credit in newcredits)
        {
            GameObject row = Instantiate(creditsRowItem, creditsContent);
            var text = row.GetComponent<TextMeshProUGUI>();

            StringBuilder builder = new StringBuilder();
            // Each row is one TMP text: the heading bold at size 70, then one tab-indented name
            // per line at size 40.
            builder.AppendLine($"<size=70><b>{credit.Key}</b></size>");

            for (int i = 0; i < credit.Value.Length; i++)
            {
                builder.AppendLine($"\t<size=40>{credit.Value[i]}</size>");
            }

            text.text = builder.ToString();
        }

        // ShowCredits and CreateCredits call each other. Setting the flag before building stops
        // the recursion after one round.
        ShowCredits();
    }

    void ShowCredits()
    {
        creditsParent.gameObject.SetActive(true);
        // Slides in to x 0. CloseCredits slides it to x 692 and deactivates it only once that
        // tween completes.
        creditsParent.DOMoveX(0, 0.3f);
        CreateCredits();
    }

    void CloseCredits()
    {
        creditsParent.DOMoveX(692f, 0.3f).onComplete = () => creditsParent.gameObject.SetActive(false);
    }
}
