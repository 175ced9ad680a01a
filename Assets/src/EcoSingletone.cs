using System;
using UnityEngine;

/// <summary>
/// The economy of the current location in GameController's save: floors bought by type (the first of a type unlocks it), the
/// floor types' upgrades (level = pump), the income they give and the money earned while away. Its numbers come from its prefab.
/// </summary>
public class EcoSingletone : MonoBehaviour
{
    public static EcoSingletone Buildings, Shop, world;
    public EcoSingletone upgrades => this;

    public double floorPrice, typeGrowth, upgradePrice, upgradeGrowth, upgradeBoost, income;
    public int maxLevel, queueSize, offlineGems;
    public float offlineHours, offlineMultiplier;
    bool away;
    float second;
    OfflineProgress popup;

    private void Awake()
    {
        Buildings = Shop = world = this;
    }

    /// <summary>
    /// The time of the last save is kept fresh, once a minute, for the earnings while away (once they are shown); each second
    /// pays the income, times the boosts' bonus and double money's multiplier while it runs (saved with the next save).
    /// </summary>
    private void Update()
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (away && now - Location.lastTimestamp >= 60)
            Save(now);
        second += Time.deltaTime;
        if (second < 1f)
            return;
        second -= 1f;
        DoubleMoneyFeature doubleMoney = GameRoot.Instance.doubleMoney;
        double income = Income() * (1 + GameController.Instance.GetBonus()) * (doubleMoney.Time > 0 ? doubleMoney.multiplier : 1);
        Location.points += income;
        Location.earned += income;
    }

    /// <summary>
    /// Going to the background keeps the time; coming back shows what was earned while away.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
            Save(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        else if (away)
            ShowOffline(popup);
    }

    LocationSettings Location => GameController.Instance.Location;

    /// <summary>
    /// The floor types of the location; the first type is open from the start.
    /// </summary>
    FloorTypeSettingsV2[] Types
    {
        get
        {
            if (Location.floorTypes == null)
            {
                Location.floorTypes = new FloorTypeSettingsV2[Controller.resources.GetAllLayouts().Length];
                Location.floorTypes[0].isOpen = true;
            }
            return Location.floorTypes;
        }
    }

    public int Opened => Array.FindAll(Types, t => t.isOpen).Length;

    public double FastBy(TypeFloor type) => floorPrice * Math.Pow(typeGrowth, (int)type);

    public int Get(TypeFloor type) => Types[(int)type].pump;

    public ConfigUpgrade Get(TypeFloor type, int level) => new ConfigUpgrade
    {
        cost = upgradePrice * Math.Pow(upgradeGrowth, level - 1) * Math.Pow(typeGrowth, (int)type),
        fastupResourseMultiplier = 1 + upgradeBoost * level,
        fastupChanceMultiplier = 1 + upgradeBoost * level / 2
    };

    /// <summary>
    /// A double block of a type: two floors of it.
    /// </summary>
    public double GetDoubleBlockItemPrice(int type) => 2 * FastBy((TypeFloor)type);

    public double GetCost(ConfigUpgrade upgrade) => upgrade.cost;

    public int maxUpgradeLevel(TypeFloor type) => maxLevel;

    /// <summary>
    /// Money per second: each open type's floor price over a hundred seconds, times its upgrade's multiplier.
    /// </summary>
    public double Income()
    {
        double sum = 0;
        for (int i = 0; i < Types.Length; i++)
            if (Types[i].isOpen)
                sum += income * FastBy((TypeFloor)i) / 100 * Get((TypeFloor)i, Get((TypeFloor)i)).fastupResourseMultiplier;
        return sum;
    }

    /// <summary>
    /// Buys a floor of the type and puts it in the tower's queue; too little money or a full queue shows the toast.
    /// </summary>
    public void BuildBy(TypeFloor type, GameObject source, bool fake, bool hold)
    {
        LevelsController levels = Controller.levels;
        if (levels.queue.Count >= queueSize)
        {
            UIController.Instance.notEnough.ShowQueue();
            return;
        }
        if (!Pay(FastBy(type)))
            return;
        Types[(int)type].isOpen = true;
        levels.BuildBy((int)type);
        Save(Location.lastTimestamp);
    }

    /// <summary>
    /// The next level of the type's upgrade, paid; at the last level nothing happens.
    /// </summary>
    public void Upgrade(TypeFloor type)
    {
        int level = Get(type);
        if (level >= maxUpgradeLevel(type) || !Pay(GetCost(Get(type, level + 1))))
            return;
        Types[(int)type].pump = level + 1;
        Save(Location.lastTimestamp);
        UIController.Instance.notEnough.ShowBoostActivated();
    }

    bool Pay(double price)
    {
        if (Location.points < price)
        {
            UIController.Instance.notEnough.ShowResources(0, Location.points, price);
            return false;
        }
        Location.points -= price;
        return true;
    }

    void Save(long timestamp)
    {
        Location.lastTimestamp = timestamp;
        Local.SaveSettings(GameController.Instance);
    }

    /// <summary>
    /// On start and on return: the income of the time away since the last save (at most offlineHours) is shown in the popup;
    /// collect pays it, the ad or the gems pay it offlineMultiplier times (no ad to show or too few gems: the plain amount, and
    /// for the gems the toast); the popup goes once it has slid out.
    /// </summary>
    internal void ShowOffline(OfflineProgress popup)
    {
        this.popup = popup;
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        double earned = Location.lastTimestamp == 0 ? 0 : Income() * Math.Min(now - Location.lastTimestamp, offlineHours * 3600);
        Save(now);
        away = true;
        if (earned <= 0)
            return;
        popup.Show(earned, null, offlineMultiplier, (action, position) =>
        {
            if (action == OfflineProgress.ClickAction.AD && Ad.IsRewardedLoaded())
                Ad.PlayReward(AdPlacement.OFFLINE_PROGRESS, watched => Earn(watched ? earned * offlineMultiplier : earned), () => Earn(earned));
            else if (action == OfflineProgress.ClickAction.GEMS && !GameController.Instance.MinusGems(offlineGems))
            {
                UIController.Instance.notEnough.ShowCoins();
                Earn(earned);
            }
            else
                Earn(action == OfflineProgress.ClickAction.GEMS ? earned * offlineMultiplier : earned);
        }, () => popup.gameObject.SetActive(false));
    }

    void Earn(double money)
    {
        GameController.Instance.money += money;
    }
}
