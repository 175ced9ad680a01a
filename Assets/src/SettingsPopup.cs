/*
 * Drives the settings panel. Each toggle flips its flag in GameController's in-memory settings and
 * applies it at once to the audio or the frame rate, and OnDisable writes those settings to
 * storage when the panel closes. Buying the no-ads option sets its flag, restyles and hides its
 * button, and saves immediately. The credits are built once from a localized JSON string and slide
 * in and out on their own panel.
 */
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings panel. Each toggle writes straight into the save, and OnEnable reapplies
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
    /// Index 0 is the enabled sprite and index 1 the disabled one for all three toggles, so the
    /// array needs at least two entries.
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
    /// <summary>
    /// This flag is set before the rows are built, so later ShowCredits calls reuse the existing
    /// rows instead of creating duplicates.
    /// </summary>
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
        // These setters also apply the sound controller and the music, so audio follows the save data
        // whenever the popup opens.
        SetSound(GameController.Instance.settings.soundEnabled);
        SetVibration(GameController.Instance.settings.vibrationEnabled);
        SetMusic(GameController.Instance.settings.musicEnabled);
        DisableAds();
        SetQuality(GameController.Instance.settings.qualityLevel);
    }

    /// <summary>
    /// Toggle changes live only in memory until this save persists them. Closing the panel also
    /// deactivates the UI controller's bonus button.
    /// </summary>
    void OnDisable()
    {
        UIController.Instance.bonusButton.gameObject.SetActive(false);
        Local.SaveSettings(GameController.Instance);
    }

    void ToggleSound()
    {
        SetSound(!GameController.Instance.settings.soundEnabled);
    }

    void ToggleVibration()
    {
        SetVibration(!GameController.Instance.settings.vibrationEnabled);
    }

    void ToggleMusic()
    {
        SetMusic(!GameController.Instance.settings.musicEnabled);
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
        GameController.Instance.settings.soundEnabled = enabled;
        soundImage.sprite = buttons[enabled ? 0 : 1];
        // Sound mutes the sound controller's effects. Music turns the ambient music on or off.
        Controller.sound.SetSoundsEnabled(enabled);
    }

    void SetVibration(bool enabled)
    {
        GameController.Instance.settings.vibrationEnabled = enabled;
        vibrationImage.sprite = buttons[enabled ? 0 : 1];
    }

    void SetMusic(bool enabled)
    {
        GameController.Instance.settings.musicEnabled = enabled;
        musicImage.sprite = buttons[enabled ? 0 : 1];
        Controller.ambient.SetMusic(enabled);
    }

    void OpenLeaders()
    {
        Leaderboards.Show();
        // Deactivating the panel triggers OnDisable, so the settings are saved as the leaderboard
        // opens.
        gameObject.SetActive(false);
    }

    void RestorePurchases()
    {
        InAppPurchases.instance.RestorePurchases();
    }

    void GoToDiscord()
    {
        Application.OpenURL(Localization.instance["DISCORD_URL"]);
    }

    void BuyDisableAds()
    {
        // The callback receives whether the purchase completed, and only a true result changes the
        // panel.
        InAppPurchases.instance.BuyNoAds(bought => { if (bought) HideAdsButton(); });
    }

    /// <summary>
    /// Reads the saved flag, so the button's state matches the save each time the panel opens. When
    /// the flag is set, the button becomes non-interactable, loses its icon and takes the disabled
    /// material and text color.
    /// </summary>
    public void DisableAds()
    {
        bool bought = GameController.Instance.settings.noAdsBought;
        disableAdsButton.interactable = !bought;
        disableAdsIcon.SetActive(!bought);
        if (bought)
        {
            disableAdsButton.image.material = disabledAdsMaterial;
            disableAdsText.color = disabledAdsColor;
        }
    }

    /// <summary>
    /// Saves at once, so the flag reaches storage without waiting for the panel to close. The
    /// button is then hidden entirely, not just disabled.
    /// </summary>
    public void HideAdsButton()
    {
        GameController.Instance.settings.noAdsBought = true;
        SetQuality(GameController.Instance.settings.qualityLevel);
        DisableAds();
        disableAdsButton.gameObject.SetActive(false);
        Local.SaveSettings(GameController.Instance);
    }

    void ChangeQualitySettings()
    {
        // Cycles through 0, 1 and 2: from 2, (2 + 1) % 3 gives 0.
        SetQuality((GameController.Instance.settings.qualityLevel + 1) % 3);
    }

    /// <summary>
    /// Option 0 gives 60 fps with Unity quality level 1, option 1 gives 60 fps with quality level
    /// 0, and any other value gives 30 fps with quality level 0. The label appends the localized
    /// text keyed by the number, for example QualitySettingsOption2.
    /// </summary>
    internal void SetQuality(int quality)
    {
        GameController.Instance.settings.qualityLevel = quality;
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

        qualityButtonText.text = Localization.instance["QualitySettingsButton"] + Localization.instance["QualitySettingsOption" + quality];
    }

    public void Localize()
    {
        leaderboardText.text = Localization.instance["Leaderboard"];
        restorePurchasesText.text = Localization.instance["RestorePurchases"];
        discordText.text = Localization.instance["Discord"];
        contactText.text = Localization.instance["Contact"];
    }

    /// <summary>
    /// The Credits string holds JSON mapping each heading to an array of names. Literal backslash-n
    /// pairs are turned into newline characters before parsing. Each entry becomes one row: the
    /// heading in bold at size 70, then each name on its own tab-indented line at size 40, so
    /// {"Art":["A","B"]} gives three lines.
    /// </summary>
    void CreateCredits()
    {
        if (isCreditsCreated)
            return;

        isCreditsCreated = true;

        var creditsLocalized = Localization.instance["Credits"].Replace("\\n", "\n");
        var newcredits = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(creditsLocalized);

        foreach (var credit in newcredits)
        {
            GameObject row = Instantiate(creditsRowItem, creditsContent);
            var text = row.GetComponent<TextMeshProUGUI>();

            StringBuilder builder = new StringBuilder();
            builder.AppendLine($"<size=70><b>{credit.Key}</b></size>");

            for (int i = 0; i < credit.Value.Length; i++)
            {
                builder.AppendLine($"\t<size=40>{credit.Value[i]}</size>");
            }

            text.text = builder.ToString();
        }

        // The flag is already set, so the CreateCredits call made inside ShowCredits returns
        // immediately.
        ShowCredits();
    }

    void ShowCredits()
    {
        creditsParent.gameObject.SetActive(true);
        creditsParent.DOMoveX(0, 0.3f);
        // On the first open, the rows are built while the slide-in tween is already running.
        CreateCredits();
    }

    void CloseCredits()
    {
        // The panel stays active until the slide-out tween completes, so it remains visible for
        // the full 0.3 seconds.
        creditsParent.DOMoveX(692f, 0.3f).onComplete = () => creditsParent.gameObject.SetActive(false);
    }
}
