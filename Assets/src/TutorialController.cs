/*
 * Runs a tutorial overlay that plays queued actions one at a time: the tutorial steps the save has
 * not marked done, and bonus scenes queued through Chest, Cake, Imposters, Character or Enqueue.
 * Update takes the next action only while isBusy is false, then sets isBusy and shows the
 * foreground. Every action must end by calling Done, which hides the foreground and clears isBusy;
 * an action that never calls it stops the queue. Taps set IsConfirmed, which Step waits on, and
 * rewards reach the player through Pay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.App.Scripts.Model;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component for the tutorial overlay.
/// </summary>
public class TutorialController : MonoBehaviour
{
    /// <summary>
    /// Tutorial step identifiers, in the order the steps run; each is the bit of its step in the save.
    /// </summary>
    public static int FIRST_HALL = 0;
    public static int HOLD = 1;
    public static int UPGRADE = 2;
    public static int ADD_TO_QUEUE = 3;
    public static int FREE_SPEED = 4;
    public static int FREE_DRONE = 5;

    public GameObject foreground;
    public GameObject canvas;
    public Camera camera;
    public RectTransform teacher;
    public Animator teacherAnimator;
    public Image container;
    public Image speechCloud;
    public TextMeshProUGUI speechCloudText;

    [SerializeField]
    private Sprite gradient;
    [SerializeField]
    private GameObject watchButtonPrefab;
    [SerializeField]
    private GameObject watchFreeButtonPrefab;
    [SerializeField]
    private GameObject noPrefab;
    [SerializeField]
    public RawImage meshImage;
    [SerializeField]
    public Image goldenBack;
    [SerializeField]
    public Image rays;
    [SerializeField]
    public TextMeshProUGUI ribbonText;
    [SerializeField]
    public Image ribbon;
    [SerializeField]
    public TextMeshProUGUI coinText;
    [SerializeField]
    private Sprite arrowSprite;
    [SerializeField]
    private GameObject continueCountPrefab;
    [SerializeField]
    private GameObject handPrefab;
    [SerializeField]
    public TextMeshProUGUI topText;
    [SerializeField]
    public GameObject[] particles;

    public TextMeshProUGUI newCharacterText;
    public TextMeshProUGUI characterNameText;
    public Image characterRank;
    public TextMeshProUGUI characterLevel;
    public TextMeshProUGUI characterBoost;
    public TextMeshProUGUI characterDescription;

    private RenderTexture texture;
    /// <summary>
    /// The steps and bonus scenes waiting for the overlay.
    /// </summary>
    private readonly Queue<Action> actions = new Queue<Action>();
    private bool isBusy;

    private CatBonus catBonus;
    private ChestBonus chestBonus;
    private DroneBonus droneBonus;
    private SpeedBonus speedBonus;
    private EndPortalBonus endPortalBonus;
    private HoldManagerBonus holdManagerBonus;
    private CakeBonus cakeBonus;
    private DuckgirlBonus duckgirlBonus;
    private NewCharacterBonus newCharacterBonus;
    private ImpostersBonus impostersBonus;

    /// <summary>
    /// Set by any left click in Update, even during bonus scenes, so Step clears it before waiting;
    /// otherwise an earlier tap would skip the speech cloud.
    /// </summary>
    public bool IsConfirmed;
    public bool IsDroneClicked;

    /// <summary>
    /// The tutorial whose steps show bonus scenes.
    /// </summary>
    public class Bonus : TutorialController
    {
    }

    private void Awake()
    {
        catBonus = GetComponentInChildren<CatBonus>();
        chestBonus = GetComponentInChildren<ChestBonus>();
        droneBonus = GetComponentInChildren<DroneBonus>();
        speedBonus = GetComponentInChildren<SpeedBonus>();
        endPortalBonus = GetComponentInChildren<EndPortalBonus>();
        holdManagerBonus = GetComponentInChildren<HoldManagerBonus>();
        cakeBonus = GetComponentInChildren<CakeBonus>();
        duckgirlBonus = GetComponentInChildren<DuckgirlBonus>();
        newCharacterBonus = GetComponentInChildren<NewCharacterBonus>();
        impostersBonus = GetComponentInChildren<ImpostersBonus>();
    }

    /// <summary>
    /// Queues the steps the save has not marked done, in their order.
    /// </summary>
    private void Start()
    {
        // Each step is tested as a bit of tutorialSteps. For example, a value of 5 has bits 0 and
        // 2 set, so HOLD, ADD_TO_QUEUE, FREE_SPEED and FREE_DRONE are queued in that order.
        int[] steps = { FIRST_HALL, HOLD, UPGRADE, ADD_TO_QUEUE, FREE_SPEED, FREE_DRONE };
        foreach (int step in steps)
        {
            if ((GameController.Instance.settings.tutorialSteps & (1 << step)) == 0)
                actions.Enqueue(() => StartCoroutine(Step(step)));
        }
    }

    /// <summary>
    /// Runs the next queued step or scene once the last one has ended; a tap confirms.
    /// </summary>
    private void Update()
    {
        // The tap is read before the busy check, so taps still register while an action is
        // running.
        if (Input.GetMouseButtonDown(0))
            IsConfirmed = true;
        if (isBusy || actions.Count == 0)
            return;
        isBusy = true;
        foreground.SetActive(true);
        actions.Dequeue()();
    }

    internal void Enqueue(Action action)
    {
        actions.Enqueue(action);
    }

    /// <summary>
    /// Ends the step or scene on the overlay, so the next can run.
    /// </summary>
    internal void Done()
    {
        foreground.SetActive(false);
        isBusy = false;
    }

    private IEnumerator Step(int step)
    {
        teacher.gameObject.SetActive(true);
        // The text key is built from the step number; for example, ADD_TO_QUEUE reads
        // "tutorial_3".
        speechCloudText.text = Localization.instance["tutorial_" + step];
        GameObject hand = Instantiate(handPrefab, canvas.transform);
        IsConfirmed = false;
        while (!IsConfirmed)
            yield return null;
        Destroy(hand);
        teacher.gameObject.SetActive(false);
        // Scenes started as separate coroutines report their end through this callback, and Step
        // polls the flag until it is set.
        bool ended = false;
        Action end = () => ended = true;
        if (step == FIRST_HALL)
        {
            // Uses the first character whose floor is 0 as the one the first step introduces.
            CharacterInfo builder = Array.Find(Controller.resources.GetAllCharacters(), c => c.floor == 0);
            StartCoroutine(newCharacterBonus.Execute(builder, 0, end));
            while (!ended)
                yield return null;
            // The character is added at level 0, only after its scene has ended.
            GameController.Instance.AddCharacter(builder.name, 0);
        }
        else if (step == HOLD)
            yield return holdManagerBonus.Execute(() => Pay(holdManagerBonus.coinsMoney));
        else if (step == FREE_SPEED)
            yield return speedBonus.Execute(() => Pay(speedBonus.coinsMoney), true);
        else if (step == FREE_DRONE)
        {
            // The reward is computed once for the current floor and used both for the payment and
            // for the label shown through ToKMB.
            double sum = GameController.Instance.BonusReward(GameController.Instance.Floor);
            StartCoroutine(droneBonus.Execute(Resources.Load<GameObject>("Prefabs/BonusDrone"), () => Pay(sum), end, sum.ToKMB(), true));
            while (!ended)
                yield return null;
        }
        // The step is recorded before Done releases the overlay.
        GameController.Instance.TutorialStepDone(step);
        Done();
    }

    internal void Pay(double coins)
    {
        // The amount is added to the money as given, with no check.
        GameController.Instance.money += coins;
    }

    internal void Chest(bool free)
    {
        // The reward is fixed when the chest is queued, not when its scene plays, so a change of
        // floor in between does not change it.
        double sum = GameController.Instance.BonusReward(GameController.Instance.Floor);
        actions.Enqueue(() => StartCoroutine(chestBonus.Execute(null, "chest", () => Pay(sum), Done, sum.ToKMB(), free)));
    }

    internal void Cake(OddFloor floor)
    {
        // Done is called whether or not the cake was eaten; the coins are paid only when it was.
        actions.Enqueue(() => StartCoroutine(cakeBonus.Execute(floor, eaten =>
        {
            if (eaten)
                Pay(cakeBonus.coinsMoney);
            Done();
        })));
    }

    /// <summary>
    /// The imposters' wheel: a spin gives the gifts of the floor.
    /// </summary>
    internal void Imposters()
    {
        // A wheel that was not spun still calls Done, so the queue goes on.
        actions.Enqueue(() => StartCoroutine(impostersBonus.Execute(null, 0, spun =>
        {
            if (spun)
                DropGift();
            Done();
        })));
    }

    /// <summary>
    /// A gift block of the floor falls, bounces and is gone after; the wheel's fortune says whether it gives the block or the floor's bonus blocks.
    /// </summary>
    private void DropGift()
    {
        // The gift block is built from the current floor's layout name and index. The list of
        // types copies the floor's bonus blocks and appends that block last.
        FloorType floor = Controller.levels.map.cur;
        Bounce gift = new GameObject("Gift").AddComponent<Bounce>();
        gift.transform.SetParent(canvas.transform, false);
        gift.type = new BlockInfo { name = floor.settings.layoutName, level = floor.index };
        gift.types = new List<BlockInfo>(floor.bonus) { gift.type };
        gift.Fall(true, gift.time);
        // The gift object is destroyed two seconds after it is created, wherever its fall has got
        // to.
        Destroy(gift.gameObject, 2f);
    }

    /// <summary>
    /// The scene of a character met on its floor; the character joins the location.
    /// </summary>
    internal void Character(GameObject floor, CharacterInfo info, int level)
    {
        // One callback serves all three scenes. It destroys the floor object and calls Done
        // whatever the outcome, and adds the character only when joined is true.
        Action<bool> end = joined =>
        {
            if (joined)
                GameController.Instance.AddCharacter(info.name, level);
            Destroy(floor);
            Done();
        };
        // The character's name picks the scene: "cat" and "duckgirl" have their own scenes, and
        // any other name goes to the end-portal scene.
        if (info.name == "cat")
            actions.Enqueue(() => StartCoroutine(catBonus.Execute(floor, info, level, end)));
        else if (info.name == "duckgirl")
            actions.Enqueue(() => StartCoroutine(duckgirlBonus.Execute(floor, info, level, end)));
        else
            actions.Enqueue(() => StartCoroutine(endPortalBonus.Execute(null, default, floor, info, level, end)));
    }
}
