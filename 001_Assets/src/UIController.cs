using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the money and gems counters, the Earth and Moon buttons and the global progress bar.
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
