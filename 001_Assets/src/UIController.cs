using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the money and gems counters, the Earth and Moon buttons and the global progress bar; the settings, rate-us, consent,
/// loading and no-internet screens.
/// </summary>
public class UIController : MonoBehaviour
{
    public static Color badgeUnknown = new Color(1f, 1f, 1f, 0f);
    public static UIController Instance;

    [SerializeField] TextMeshProUGUI money;
    [SerializeField] TextMeshProUGUI gems;
    [SerializeField] Button earthButton;
    [SerializeField] Button moonButton;
    [SerializeField] GlobalProgress globalProgress;
    [SerializeField] internal Button bonusButton;
    [SerializeField] Button settingsButton;
    [SerializeField] Button settingsClose;
    [SerializeField] SettingsPopup settingsPopup;
    [SerializeField] Button rateUsButton;
    [SerializeField] AndroidRateUsPopup rateUs;
    [SerializeField] ConsentPopup consent;
    [SerializeField] internal Loading loading;

    readonly StringBuilder sb = new StringBuilder();
    float progress = -1f;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SoundController sound = FindObjectOfType<SoundController>();
        earthButton.onClick.AddListener(() => sound.Play("click"));
        moonButton.onClick.AddListener(() => sound.Play("click"));
        earthButton.onClick.AddListener(GameController.Instance.EarthClicked);
        moonButton.onClick.AddListener(GameController.Instance.MoonClicked);
        settingsButton.onClick.AddListener(() => settingsPopup.gameObject.SetActive(true));
        settingsClose.onClick.AddListener(() => settingsPopup.gameObject.SetActive(false));
        rateUsButton.gameObject.SetActive(!GameController.Instance.settings.rated);
        rateUsButton.onClick.AddListener(() => rateUs.Show(RateUsClosed));
        GameRoot.Instance.ShowLoadingScreen(false);
        if (!GameController.Instance.settings.consentAccepted)
        {
            Analytics.SendShowConsent();
            consent.Show(ConsentAnswered);
        }
    }

    /// <summary>
    /// The answer is kept in the save, so the consent is asked only until it is given.
    /// </summary>
    void ConsentAnswered(bool accepted)
    {
        GameController.Instance.settings.consentAccepted = accepted;
        Local.SaveSettings(GameController.Instance);
        Analytics.SendUserConsent(accepted);
    }

    void RateUsClosed()
    {
        GameController.Instance.settings.rated = true;
        Local.SaveSettings(GameController.Instance);
        rateUsButton.gameObject.SetActive(false);
    }

    void Update()
    {
        GameController game = GameController.Instance;
        money.text = ((double)game.settings.locations[game.settings.lastLocation].points).ToString("0");
        gems.text = ((int)game.hard).ToString();
        var global = game.GetGlobalProgress();
        if (global.Item2 != progress)
        {
            progress = global.Item2;
            globalProgress.SetProgress(progress, sb);
            globalProgress.UpdateLandmarks(System.Array.ConvertAll(game.landmarks, l => (Mathf.Clamp01(l.MilestoneHeight(game.milestones[0].GetMilestone(game.settings.level)))
                + Mathf.Clamp01(l.MilestoneHeight(game.milestones[1].GetMilestone(game.settings.level)))
                + Mathf.Clamp01(l.MilestoneHeight(game.milestones[2].GetMilestone(game.settings.level)))) / 3f));
        }
    }

    public static void ClosePopup(GameObject popup)
    {
        popup.SetActive(false);
    }

    /// <summary>
    /// Shows the nearest landmark above the progress and the floors built on the progress bar.
    /// </summary>
    public void ShowProgressInfo()
    {
        GameController game = GameController.Instance;
        var global = game.GetGlobalProgress();
        Landmark next = System.Array.Find(game.landmarks, l => l.height > global.Item1);
        sb.Clear().Append(global.Item1);
        if (next != null)
            sb.Append(" / ").Append(next.height).Append(' ').Append(next.name);
        globalProgress.SetLandmarkText(sb);
    }
}
