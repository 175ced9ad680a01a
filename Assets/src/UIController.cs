/*
 * Drives the HUD. Start wires the buttons, registers the screens that SetState and GoBack toggle,
 * and builds the fast build buttons and the not-enough toast. Update then polls GameController
 * every frame and compares the results with fields kept from the previous frame (location,
 * lastPoints, level, progress), so effects fire only on a change. Those effects are the
 * earned-coin animation, the new-level label, the task alert, and the progress bar refresh that
 * also surfaces reached milestones and landmarks. A milestone reward is granted through Pay, and
 * only when its id is newly added to the saved milestone set.
 */
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the money and gems counters, the Earth and Moon buttons, the global progress bar, and the characters and map
/// buttons with their screens; the milestone and landmark popup opens when one is reached; the coins and value labels of money
/// earned and the new-level label; the settings, rate-us, consent, loading and no-internet screens; the fast build buttons, the
/// fast upgrade, the offline earnings, the not-enough toast and the gems counter; the double block offer; the shop, the tasks
/// with their alert and toast, the tournament and the tap challenge.
/// </summary>
public class UIController : MonoBehaviour
{
    /// <summary>
    /// Alpha is 0, so a graphic given this colour draws nothing.
    /// </summary>
    public static Color badgeUnknown = new Color(1f, 1f, 1f, 0f);
    /// <summary>
    /// Set in Awake, so it is null until this component has woken.
    /// </summary>
    public static UIController Instance;

    [SerializeField] TextMeshProUGUI money;
    [SerializeField] TextMeshProUGUI gems;
    [SerializeField] Button earthButton;
    [SerializeField] Button moonButton;
    [SerializeField] internal Button bonusButton;
    [SerializeField] Button settingsButton;
    [SerializeField] Button settingsClose;
    [SerializeField] SettingsPopup settingsPopup;
    [SerializeField] Button rateUsButton;
    [SerializeField] AndroidRateUsPopup rateUs;
    [SerializeField] ConsentPopup consent;
    [SerializeField] internal Loading loading;
    [SerializeField] internal GlobalProgress globalProgress;
    [SerializeField] Button charactersButton;
    [SerializeField] Button mapButton;
    [SerializeField] CharactersMenu characters;
    [SerializeField] Map map;
    [SerializeField] MilestoneLandmarkPopup milestonePopup;
    [SerializeField] Button popupClose;
    [SerializeField] Coin coin;
    [SerializeField] TextPoint textPoint;
    [SerializeField] CounterTextInt coins;
    [SerializeField] NewLevel newLevel;
    [SerializeField] FastNewFloor[] fastNewFloors;
    [SerializeField] RectTransform unlockPrice;
    [SerializeField] FastUpgrade fastUpgrade;
    [SerializeField] OfflineProgress offline;
    [SerializeField] internal NotEnoughPopup notEnough;
    [SerializeField] Image gemsIcon;
    [SerializeField] Scaler gemsPop;
    [SerializeField] Button doubleBlockButton;
    [SerializeField] DoubleBlockInApp doubleBlock;
    /// <summary>
    /// Built in Start, not serialized; Update relies on it.
    /// </summary>
    FastNewFloors fastBuild;
    ResourceItem gemsItem;
    [SerializeField] Button shopButton;
    [SerializeField] Shop shop;
    [SerializeField] Button tasksButton;
    [SerializeField] TasksPopup tasksPopup;
    [SerializeField] TasksAlert tasksAlert;
    [SerializeField] MissionCompletedToast missionCompleted;
    [SerializeField] TournamentButton tournamentButton;
    [SerializeField] TournamentPopup tournamentPopup;
    [SerializeField] TournamentWinPopup tournamentWin;
    [SerializeField] Button tapChallengeButton;

    /// <summary>
    /// The screens by state, and the states opened, the top one last.
    /// </summary>
    internal readonly Dictionary<UIStates, GameObject> States = new Dictionary<UIStates, GameObject>();
    /// <summary>
    /// SetState clears it before pushing, so after a SetState it holds only that state and GoBack
    /// closes just that screen.
    /// </summary>
    internal readonly Stack<UIStates> Stack = new Stack<UIStates>();

    /// <summary>
    /// Start registers screens only for CHARACTERS, MAP and STORE. For any other state, SetState
    /// and GoBack only publish the ScreenMessage unless a screen is added to States.
    /// </summary>
    public enum UIStates
    {
        CHARACTERS,
        MAP,
        STORE,
        STATS,
        LEADERBOARD
    }

    readonly StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Starts at -1 so that, for any non-negative progress, the first Update refreshes the bar and
    /// checks for reached milestones.
    /// </summary>
    float progress = -1f;
    /// <summary>
    /// The previous frame's location and points. Earned fires only while the location object is
    /// unchanged, so switching between Earth and Moon does not count the other location's points as
    /// earnings.
    /// </summary>
    LocationSettings location;
    double lastPoints;
    /// <summary>
    /// Starts at -1 so the first Update records the level without showing the new-level label.
    /// </summary>
    int level = -1;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SoundController sound = Controller.sound;
        earthButton.onClick.AddListener(() => sound.Play("click"));
        moonButton.onClick.AddListener(() => sound.Play("click"));
        earthButton.onClick.AddListener(GameController.Instance.EarthClicked);
        moonButton.onClick.AddListener(GameController.Instance.MoonClicked);
        States[UIStates.CHARACTERS] = characters.gameObject;
        States[UIStates.MAP] = map.gameObject;
        characters.Init(Controller.resources.GetAllCharacters());
        characters.close.onClick.AddListener(characters.Close);
        charactersButton.onClick.AddListener(() => sound.Play("click"));
        charactersButton.onClick.AddListener(() => SetState(UIStates.CHARACTERS));
        map.Init(GameController.Instance.settings);
        mapButton.onClick.AddListener(() => sound.Play("click"));
        mapButton.onClick.AddListener(() => { SetState(UIStates.MAP); map.Show(); });
        milestonePopup.gameObject.SetActive(false);
        popupClose.onClick.AddListener(() => MessageBroker.Default.Publish(new WindowClosedMessage()));
        settingsButton.onClick.AddListener(() => settingsPopup.gameObject.SetActive(true));
        settingsClose.onClick.AddListener(() => settingsPopup.gameObject.SetActive(false));
        settingsPopup.SetQuality(GameController.Instance.settings.qualityLevel);
        rateUsButton.gameObject.SetActive(!GameController.Instance.settings.rated);
        rateUsButton.onClick.AddListener(() => rateUs.Show(RateUsClosed));
        States[UIStates.STORE] = shop.gameObject;
        shopButton.onClick.AddListener(() => shop.Open(Shop.ScrollToPlace.MAIN));
        tasksButton.onClick.AddListener(() => tasksPopup.Show(null));
        // Claim returns true only when it paid. The list is then rebuilt with Tasks.Get, which
        // also rereads progress and replaces the claimed task.
        tasksPopup.onClick = (index, position) => { if (Tasks.Claim(index)) tasksPopup.UpdateTasks(Tasks.Get()); };
        tournamentButton.Init(() =>
        {
            Analytics.SendTournamentClicked(false);
            tournamentPopup.Show(null);
            tournamentPopup.SetOffline(Application.internetReachability == NetworkReachability.NotReachable);
        });
        TournamentFeature tournament = GetComponent<TournamentFeature>();
        tournament.onEnded = place =>
        {
            tournamentWin.SetPlace(place);
            // Place 1 takes prizes[0]. With three prizes, place 4 gets nothing, but the popup
            // still shows.
            tournamentWin.Show(null, position => { if (place <= tournament.prizes.Length) GameController.Instance.hard += tournament.prizes[place - 1]; });
        };
        tapChallengeButton.onClick.AddListener(FindObjectOfType<TapChallenge>().Begin);
        newLevel.GetComponentInChildren<Rotator>(true).SetSpeed(90);
        GameRoot.Instance.ShowLoadingScreen(false);
        if (!GameController.Instance.settings.consentAccepted)
        {
            Analytics.SendShowConsent();
            consent.Show(ConsentAnswered);
        }
        // The fast build buttons over the types by price (their index), the toast that scales in and out, the earnings while away.
        fastBuild = new FastNewFloors(fastNewFloors, unlockPrice);
        // One entry per layout, in layout order; for example, three layouts give types 0, 1, 2.
        TypeFloor[] types = new TypeFloor[Controller.resources.GetAllLayouts().Length];
        for (int i = 0; i < types.Length; i++)
            types[i] = (TypeFloor)i;
        fastBuild.UpdateButtonsBySortedTypes(types);
        // Sprite names are one-based, so type 0 loads "UI/floor_1" and "UI/floor_bw_1".
        foreach (FastNewFloor floor in fastNewFloors)
            floor.UpdateItem((TypeFloor)floor.type, Resources.Load<Sprite>("UI/floor_" + (floor.type + 1)), Resources.Load<Sprite>("UI/floor_bw_" + (floor.type + 1)));
        // The toast starts hidden at scale zero.
        notEnough.transform.localScale = Vector3.zero;
        Tween toast = null;
        // The toast scales in over 0.2 s, holds for 1.5 s and scales out over 0.2 s, 1.9 s in all.
        // It starts paused. SetAutoKill(false) keeps the tween alive after it ends, and OnComplete
        // rewinds it so it can be played again through its id. toast is declared before assignment
        // so that the lambda can capture it.
        toast = DOTween.Sequence().Append(notEnough.transform.DOScale(1f, 0.2f)).AppendInterval(1.5f).Append(notEnough.transform.DOScale(0f, 0.2f))
            .SetId("notenough").SetAutoKill(false).OnComplete(() => toast.Rewind()).Pause();
        gemsItem = new ResourceItem(gemsIcon, gems, gemsPop);
        doubleBlockButton.onClick.AddListener(doubleBlock.Show);
        EcoSingletone.world.ShowOffline(offline);
    }

    /// <summary>
    /// The answer is kept in the save, so the consent is asked only until it is given.
    /// </summary>
    void ConsentAnswered(bool accepted)
    {
        // Start asks again whenever the saved value is false, so a refusal means the consent popup
        // returns on the next launch.
        GameController.Instance.settings.consentAccepted = accepted;
        Local.SaveSettings(GameController.Instance);
        Analytics.SendUserConsent(accepted);
    }

    void RateUsClosed()
    {
        // Set on any close of the popup, which hides the rate-us button for good.
        GameController.Instance.settings.rated = true;
        Local.SaveSettings(GameController.Instance);
        rateUsButton.gameObject.SetActive(false);
    }

    void Update()
    {
        GameController game = GameController.Instance;
        LocationSettings current = game.Location;
        double points = current.points;
        money.text = points.ToString("0");
        // For example, if lastPoints is 100 and points is 150 at the same location, Earned(50)
        // runs. A drop in points, such as spending, shows nothing.
        if (current == location && points > lastPoints)
            Earned(points - lastPoints);
        location = current;
        lastPoints = points;
        // Reads the upgrade count of the type at index Opened - 1 and adds one. For example, if
        // Opened is 3, the count of type 2 is used.
        int upgrade = EcoSingletone.world.upgrades.Get((TypeFloor)(EcoSingletone.Shop.Opened - 1)) + 1;
        // The label appears only when the level rises after the first frame.
        if (level >= 0 && upgrade > level)
        {
            newLevel.gameObject.SetActive(true);
            newLevel.Show(sb.Clear().Append(Localization.instance.LEVEL).Append(' ').Append(upgrade), 50);
        }
        level = upgrade;
        gemsItem.SetText(((int)game.hard).ToString());
        gems.text = ((int)game.hard).ToString();
        // Tasks.Get runs every frame and calls missionCompleted.Show once for each task that newly
        // completes. The alert stays up while any task is completed but unclaimed.
        if (System.Array.Exists(Tasks.Get(missionCompleted.Show), task => task.isCompleted && !task.isClaimed))
            tasksAlert.Show();
        else
            tasksAlert.Hide();
        var global = game.GetGlobalProgress();
        // The bar, the landmarks and reached rewards update only when the progress value changes.
        if (global.Item2 != progress)
        {
            progress = global.Item2;
            globalProgress.SetProgress(progress, sb);
            // Each landmark's value is the mean of its three milestone heights, each clamped to
            // 0..1. For example, heights 1, 0.5 and 0 give 0.5. This indexing requires at least
            // three milestones.
            globalProgress.UpdateLandmarks(System.Array.ConvertAll(game.landmarks, l => (Mathf.Clamp01(l.MilestoneHeight(game.milestones[0].GetMilestone(game.settings.level)))
                + Mathf.Clamp01(l.MilestoneHeight(game.milestones[1].GetMilestone(game.settings.level)))
                + Mathf.Clamp01(l.MilestoneHeight(game.milestones[2].GetMilestone(game.settings.level)))) / 3f));
            ShowReached(global.Item1);
        }
        fastBuild.UpdateCanBuy(EcoSingletone.Shop.Opened);
        fastBuild.UpdateNextForUnlock((TypeFloor)EcoSingletone.Shop.Opened);
        fastUpgrade.UpdateItem((TypeFloor)(EcoSingletone.Shop.Opened - 1), 1, false);
    }

    public void SetState(UIStates state)
    {
        Stack.Clear();
        Stack.Push(state);
        if (States.TryGetValue(state, out GameObject screen))
            screen.SetActive(true);
        MessageBroker.Default.Publish(new ScreenMessage { Screen = state, Type = ScreenMessage.MessageType.screenOpened });
    }

    public void GoBack()
    {
        // An empty stack makes GoBack a no-op, and no message is sent.
        if (Stack.Count == 0)
            return;
        UIStates state = Stack.Pop();
        if (States.TryGetValue(state, out GameObject screen))
            screen.SetActive(false);
        MessageBroker.Default.Publish(new ScreenMessage { Screen = state, Type = ScreenMessage.MessageType.screenClosed });
    }

    /// <summary>
    /// A milestone's popup, by default the one worked towards (the global progress bar's tap); the button takes its reward once
    /// it is reached.
    /// </summary>
    public void ShowMilestone(Milestones.Milestone milestone = null)
    {
        // With no argument, shows the milestone at NextMilestoneIndex - 1.
        milestone = milestone ?? GameController.Instance.milestones[GameController.Instance.settings.NextMilestoneIndex - 1];
        milestonePopup.Show(milestone, position => Pay(milestone), null);
    }

    /// <summary>
    /// A reached milestone waits in the popup until its reward is taken; a reached landmark pays as it shows.
    /// </summary>
    void ShowReached(int built)
    {
        GameController game = GameController.Instance;
        // While the popup is open nothing else is surfaced, so at most one popup opens per
        // progress change.
        if (milestonePopup.gameObject.activeInHierarchy)
            return;
        // A reached, not completed milestone is shown before any landmark. Its reward waits for
        // the popup button, which calls Pay.
        Milestones.Milestone milestone = System.Array.Find(game.milestones, m => m.GetMilestone(game.settings.level).CurrentProgress() >= 1f && !m.Completed);
        if (milestone != null)
        {
            milestonePopup.Show(milestone, position => Pay(milestone), null);
            return;
        }
        // The id is added before paying, so the same landmark is never found again by this search.
        Landmark landmark = System.Array.Find(game.landmarks, l => l.height <= built && !game.settings.landmarks.Contains(l.id));
        if (landmark != null)
        {
            game.settings.landmarks.Add(landmark.id);
            game.money += landmark.reward;
            milestonePopup.Show(landmark, null, null);
        }
    }

    public static void ClosePopup(GameObject popup)
    {
        popup.SetActive(false);
    }

    /// <summary>
    /// Money earned: a coin flies to the coins counter, which adds its value, and a label with the coin icon rises and fades.
    /// </summary>
    void Earned(double value)
    {
        // The coin is created under this HUD with its value and the coins counter's position as
        // its target.
        Coin flying = Instantiate(coin, transform);
        flying.value = value;
        flying.target = coins.transform.position;
        TextPoint label = Instantiate(textPoint, transform);
        label.Setup(value, 0);
        // The label is removed after 3.5 seconds.
        Destroy(label.gameObject, 3.5f);
    }

    /// <summary>
    /// Only a reached milestone pays, and only once; the popup closes either way.
    /// </summary>
    void Pay(Milestones.Milestone milestone)
    {
        GameController game = GameController.Instance;
        // Add returning false for an id already present stops a second payout. Money and the map
        // unlock happen only on the first Add.
        if (milestone.GetMilestone(game.settings.level).CurrentProgress() >= 1f && game.settings.milestones.Add(milestone.id))
        {
            game.money += milestone.reward;
            map.Unlock(milestone.id);
        }
        // Sends the same WindowClosedMessage as the popup's close button.
        MessageBroker.Default.Publish(new WindowClosedMessage());
    }
}
