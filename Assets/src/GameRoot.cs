/*
 * Awake builds the game at startup: it sets Instance, instantiates each manager prefab as a child,
 * fills the shared Controller fields and starts analytics, leaderboards and purchases. Update
 * ticks the timed boosts every frame. The order matters because later steps read earlier results,
 * such as LevelsController's map and sequence.
 */
using UnityEngine;

/// <summary>
/// The game's root: sets Instance and creates the game's objects from their prefabs.
/// </summary>
public class GameRoot : MonoBehaviour
{
    public static GameRoot Instance;
    /// <summary>
    /// The timed boosts live here as plain objects; Drone and EcoSingletone read doubleMoney's time
    /// and multiplier when paying income.
    /// </summary>
    internal readonly SpeedFeature speed = new SpeedFeature();
    internal readonly DoubleSpeedFeature doubleSpeed = new DoubleSpeedFeature();
    internal readonly DoubleMoneyFeature doubleMoney = new DoubleMoneyFeature();
    internal readonly HoldManagerFeature hold = new HoldManagerFeature();

    private void Awake()
    {
        Instance = this;
        Controller.light = Create<LightController>("LightController");
        Controller.resources = Create<ResourcesController>("ResourcesController");
        Controller.localization = Create<Localization>("Localization");
        Controller.sound = Create<SoundController>("SoundController");
        Controller.ambient = Create<AmbientMusic>("AmbientMusic");
        Controller.game = Create<GameController>("GameController");
        Controller.ui = Create<UIController>("UIController");
        Analytics.Init();
        // Registers production as the Unity Services environment before the leaderboard login that
        // follows.
        Unity.Services.Core.Internal.CoreRegistry.Instance.RegisterServiceComponent<Unity.Services.Core.Environments.Internal.IEnvironments>(
            new Unity.Services.Core.Environments.Internal.Environments { Current = "production" });
        Leaderboards.Login();
        Create<Ad>("Ad");
        Controller.skins = Create<SkinsController>("SkinsController");
        Create<NpcController>("NpcController");
        Controller.levels = Create<LevelsController>("LevelsController");
        // These read the LevelsController just created, so they must come after it.
        Controller.map = Controller.levels.map;
        Controller.sequence = Controller.levels.sequence;
        Controller.mesh = new MeshCreator(Controller.sequence.cubes);
        // ShowLoadingScreen reads UIController.Instance, so this call follows the UIController's
        // creation.
        ShowLoadingScreen(true);
        Controller.notifications = Create<NotificationController>("NotificationController");
        Create<PromoController>("PromoController");
        new InAppPurchases();
        Create<SideButtons>("SideButtons");
        Create<Drone>("Drone");
        CameraController.target = transform;
        FindObjectOfType<CameraForwardSmooth>().IsRotation = true;
        Create<EcoSingletone>("EcoSingletone");
        Controller.tutorial = Create<TutorialController>("TutorialController");
    }

    /// <summary>
    /// Runs the timed boosts on the frames.
    /// </summary>
    private void Update()
    {
        speed.Update();
        doubleSpeed.Update();
        hold.Update();
        // A null doubleMoney in the settings skips this; otherwise its timer advances by the
        // frame's delta time.
        GameController.Instance.settings.doubleMoney?.Update(Time.deltaTime);
    }

    /// <summary>
    /// Shows or hides the loading screen.
    /// </summary>
    public void ShowLoadingScreen(bool show)
    {
        if (show)
            UIController.Instance.loading.Show();
        else
            UIController.Instance.loading.Hide();
    }

    private T Create<T>(string prefab) where T : Component
    {
        // Loads Prefabs/ plus the name from Resources and instantiates it under this object; a
        // missing component yields null.
        return Instantiate(Resources.Load<GameObject>("Prefabs/" + prefab), transform).GetComponent<T>();
    }
}
