using System;
using System.Collections;
using System.Collections.Generic;
using App.Scripts.Scenes;
using Assets.App.Scripts.Model;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component for the tutorial overlay; the tweening, animation and button spawning that drive
/// these fields are not part of this declaration.
/// </summary>
public class TutorialController : MonoBehaviour
{
    /// <summary>
    /// Tutorial step identifiers; none has an initializer, so each reads as zero until assigned
    /// elsewhere.
    /// </summary>
    public static int FIRST_HALL;
    public static int HOLD;
    public static int UPGRADE;
    public static int ADD_TO_QUEUE;
    public static int FREE_SPEED;
    public static int FREE_DRONE;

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
    /// Declared readonly without an initializer, so it stays null unless a constructor assigns it;
    /// enqueueing before then throws.
    /// </summary>
    private readonly Queue<Action> actions;
    /// <summary>
    /// Paired with the queue so queued steps can run one at a time.
    /// </summary>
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
    /// Public flags set from outside, so other scripts can read the player's choice.
    /// </summary>
    public bool IsConfirmed;
    public bool IsDroneClicked;
}
