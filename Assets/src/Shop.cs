/*
 * Builds the store screen's buttons once in Awake. Free gems and gem packs go straight to a
 * rewarded ad or an in-app purchase. Coin, floor and booster items go through Hook, which takes
 * the payment and then runs that item's effect. The coin, floor and booster items each read
 * parallel arrays by the same index: the item, its price and what it gives. Each time the screen
 * is enabled, its titles and price labels are rewritten. Open switches the UI to the store and
 * scrolls to a section, and Close goes back.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Purchasing;

public class Shop : MonoBehaviour
{
    /// <summary>
    /// The section that Open scrolls the list to.
    /// </summary>
    public enum ScrollToPlace
    {
        GEMS, COINS, MAIN
    }

    [SerializeField] GameObject background;
    [SerializeField] Button close;
    [SerializeField] Button freeGems;
    [SerializeField] Button[] buyGemsPack;
    [SerializeField] ShopItem[] buyInstantCoins;
    [SerializeField] ShopItem[] buyInstantFloors;
    [SerializeField] ShopItem[] buyBooster;
    [SerializeField] ScrollRect scrollRect;
    [SerializeField] RectTransform content;
    [SerializeField] TextMeshProUGUI getText;
    [SerializeField] TextMeshProUGUI freeTitle;
    [SerializeField] TextMeshProUGUI gemsTitle;
    [SerializeField] TextMeshProUGUI instantCoinsTitle;
    [SerializeField] TextMeshProUGUI instantFloorsTitle;
    [SerializeField] TextMeshProUGUI boostersTitle;
    /// <summary>
    /// Prices in gems (0: a rewarded ad) and what each item gives.
    /// </summary>
    [SerializeField] int freeGemsReward;
    /// <summary>
    /// Index i here matches buyInstantCoins[i] and coins[i], and the floor and booster arrays pair
    /// up the same way, so each array needs at least as many entries as its items.
    /// </summary>
    [SerializeField] int[] coinsPrices;
    [SerializeField] double[] coins;
    [SerializeField] int[] floorsPrices;
    [SerializeField] int[] floors;
    [SerializeField] int[] boosterPrices;

    /// <summary>
    /// The position is recorded before payment is tried, so it is set even when the purchase fails.
    /// </summary>
    public Vector3 lastClickedItem;
    
    private Transform originalTopContainerParent;
    int originalTopContainerSiblingIndex;

    
    private void Awake()
    {
        close.onClick.AddListener(Close);
        freeGems.onClick.AddListener(() => Ad.PlayReward(AdPlacement.FREE_GEMS, watched => { if (watched) GameController.Instance.hard += freeGemsReward; }));
        for (int i = 0; i < buyGemsPack.Length; i++)
        {
            // A C# for loop shares one variable across iterations, so each lambda captures its own
            // copy. Packs are numbered from 1, matching the GEMS_PACK_ price keys.
            int pack = i + 1;
            buyGemsPack[i].onClick.AddListener(() => InAppPurchases.instance.BuyGemsPack(pack, null));
        }
        for (int i = 0; i < buyInstantCoins.Length; i++)
        {
            int index = i;
            Hook(buyInstantCoins[i], coinsPrices[i], () =>
            {
                GameController game = GameController.Instance;
                // The bought amount goes into money and is also subtracted from the location's
                // earned total.
                game.money += coins[index];
                game.Location.earned -= coins[index];
                Analytics.SendUserBoughtCoins(index);
            });
        }
        for (int i = 0; i < buyInstantFloors.Length; i++)
        {
            int index = i;
            Hook(buyInstantFloors[i], floorsPrices[i], () =>
            {
                LevelsController levels = Controller.levels;
                // Random.Range with ints excludes its upper bound. With 3 layouts and
                // floors[index] = 5, there are five BuildBy calls, each with 0, 1 or 2, then
                // BuildNow(5).
                int types = Controller.resources.GetAllLayouts().Length;
                for (int n = 0; n < floors[index]; n++)
                    levels.BuildBy(Random.Range(0, types));
                levels.BuildNow(floors[index]);
                Analytics.SendUserBoughtInstantFloors(index);
            });
        }
        for (int i = 0; i < buyBooster.Length; i++)
        {
            int index = i;
            Hook(buyBooster[i], boosterPrices[i], () =>
            {
                GameController game = GameController.Instance;
                // The array is created only on the first booster purchase, sized to the number of
                // booster items; once it exists, it is left as is.
                game.settings.boosters ??= new BoosterSettings[buyBooster.Length];
                game.settings.boosters[index].index = index;
                game.settings.boosters[index].value++;
                // Booster 0 turns on double money; any other index starts the speed boost and its
                // side-button countdown.
                if (index == 0)
                    GameRoot.Instance.doubleMoney.Activate();
                else
                {
                    GameRoot.Instance.speed.Enable();
                    SideButtons.Instance.SpeedOn(GameRoot.Instance.speed);
                }
                // Saved after the count changes, so the purchase persists.
                Local.SaveSettings(game);
                Analytics.SendUserBoughtBooster(index);
            });
        }
    }

    /// <summary>
    /// An item is paid by a rewarded ad when it costs nothing, else in gems; with too few gems nothing is bought and the store
    /// scrolls to the gems.
    /// </summary>
    void Hook(ShopItem item, int price, System.Action apply)
    {
        item.GetButton().onClick.AddListener(() =>
        {
            lastClickedItem = item.transform.position;
            if (price == 0)
                Ad.PlayReward(AdPlacement.EVERYWHERE, watched => { if (watched) apply(); });
            else if (GameController.Instance.MinusGems(price))
                apply();
            else
                Open(ScrollToPlace.GEMS);
        });
    }

    private void Start()
    {
    }

    /// <summary>
    /// Labels are refreshed every time the store is shown, so they follow the current language and
    /// any store prices loaded since.
    /// </summary>
    private void OnEnable()
    {
        Localize();
        UpdatePrices();
    }

    private void OnDisable()
    {
    }

    public void Open(ScrollToPlace place)
    {
        UIController.Instance.SetState(UIController.UIStates.STORE);
        // A value of 1 is the top of the list: MAIN goes to 1, GEMS to 0.75, and COINS to 0.5.
        scrollRect.verticalNormalizedPosition = place == ScrollToPlace.MAIN ? 1f : place == ScrollToPlace.GEMS ? 0.75f : 0.5f;
        Analytics.SendOpenedShop(place);
    }
    
    public void Close()
    {
        UIController.Instance.GoBack();
    }
    
    /// <summary>
    /// Gem packs show the store's localized prices; the other items their amount on top and their price in gems (or "free").
    /// </summary>
    public void UpdatePrices()
    {
        // Button i shows the price for pack i + 1; if the store has no price for it, the label is
        // left empty.
        for (int i = 0; i < buyGemsPack.Length; i++)
            buyGemsPack[i].GetComponentInChildren<TextMeshProUGUI>().text = Localization.instance.prices.TryGetValue(InAppPurchases.GEMS_PACK_ + (i + 1), out string price) ? price : "";
        // One builder is reused and cleared for each item; SetTopText copies its text out, so the
        // reuse does not leak into earlier labels.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < buyInstantCoins.Length; i++)
            SetPrice(buyInstantCoins[i], sb.Clear().Append('+').Append(coins[i].ToKMB()), coinsPrices[i]);
        for (int i = 0; i < buyInstantFloors.Length; i++)
            SetPrice(buyInstantFloors[i], sb.Clear().Append('+').Append(floors[i]), floorsPrices[i]);
        for (int i = 0; i < buyBooster.Length; i++)
            SetPrice(buyBooster[i], sb.Clear().Append(Localization.instance["booster_" + i]), boosterPrices[i]);
    }

    void SetPrice(ShopItem item, System.Text.StringBuilder top, int price)
    {
        item.SetTopText(top);
        // A paid item shows a TextMeshPro inline sprite followed by the gem count, for example
        // "<sprite=32> 50".
        item.GetButton().GetComponentInChildren<TextMeshProUGUI>().text = price == 0 ? Localization.instance.FREE : "<sprite=32> " + price;
    }

    public void Localize()
    {
        getText.text = Localization.instance.FREE;
        freeTitle.text = Localization.instance["free_gems"];
        gemsTitle.text = Localization.instance["gems"];
        instantCoinsTitle.text = Localization.instance["instant_coins"];
        instantFloorsTitle.text = Localization.instance["instant_floors"];
        boostersTitle.text = Localization.instance["boosters"];
    }

}
