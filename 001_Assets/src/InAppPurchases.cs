using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchases : IStoreListener
{
    private struct ProductForPurchasing
    {
        public string id;
        public ProductType type;
        public ProductSubtype subtype;

        public ProductForPurchasing(string id, ProductType type, ProductSubtype subtype)
        {
            this.id = id;
            this.type = type;
            this.subtype = subtype;
        }
    }

    private enum ProductSubtype
    {
        noads,
        hard,
        character,
        double_blocks
    }

    public const string DOUBLE_BLOCK = "double_block_drop";
    public const string NO_ADS = "towercraft_noads";
    public const string GOD_EARTH = "towercraft_god";
    public const string GOD_MOON = "towercraft_moonlord";
    public const string GEMS_PACK_ = "towercraft_gems_pack_";
    public const string GEMS_PACK_1 = "towercraft_gems_pack_1";
    public const string GEMS_PACK_2 = "towercraft_gems_pack_2";
    public const string GEMS_PACK_3 = "towercraft_gems_pack_3";
    public const string GEMS_PACK_4 = "towercraft_gems_pack_4";
    public const string GEMS_PACK_5 = "towercraft_gems_pack_5";
    public const string GEMS_PACK_6 = "towercraft_gems_pack_6";

    const int STATUS_VERIFIED = 0;
    const int STATUS_SANDBOX = 21007;

    IStoreController controller;
    IExtensionProvider extensions;
    MonoBehaviour runtime;

    Action<bool> ended;

    bool isInitByUser;
    public static bool isByUserClick;
    bool isInitialized;
    static ProductForPurchasing[] products;

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
        isInitialized = true;

        if (!isInitByUser)
            return;

        runtime.StopAllCoroutines();

        controller.InitiatePurchase(products[0].id);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("IAP Initialize Failed");

        runtime.StopAllCoroutines();

        ended?.Invoke(false);
        ended = null;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        runtime.StopAllCoroutines();
        Debug.LogError("IAP Purchase Failed");

        ended?.Invoke(false);
        ended = null;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        runtime.StopAllCoroutines();
        runtime.StartCoroutine(ValidatePurchasedProduct(e.purchasedProduct));
        isInitByUser = false;
        return PurchaseProcessingResult.Pending;
    }

    IEnumerator ValidatePurchasedProduct(Product product)
    {
        float timer = 30;
        while (timer > default(float))
        {
            yield return new WaitForFixedUpdate();
            timer -= Time.fixedDeltaTime;
        }

        bool isVerify = true;

        if (isVerify)
        {
#if DEBUG
            Debug.LogError($"<color=#34eb3a>{product.definition.id} validate!</color>");
#endif

            ApplyIap(product.definition.id);

            ended?.Invoke(true);
            AnalyticsAdapter.LogEvent(AnalyticsAdapter.EVENT.SHOP, product.definition.id, (int)product.metadata.localizedPrice);
        }
        else
        {
            ended?.Invoke(false);
        }

        isByUserClick = false;
        ended = null;
    }

    private void ApplyIap(string id)
    {
        if (id == DOUBLE_BLOCK)
        {
            ShopController.Instance.activeController.buttonX2.Apply();
        }
        else
        {
            AdsManager.Instance.TryDisableBannersOrInterFirst();

            if (id == GOD_EARTH)
            {
                ShopController.Instance.activeController.items[0].data.useRealMoneyOnce = true;
                ShopController.Instance.activeController.items[0].TryBuy();
            }
            else if (id == GOD_MOON)
            {
                ShopController.Instance.activeController.items[1].data.useRealMoneyOnce = true;
                ShopController.Instance.activeController.items[1].TryBuy();
            }
            else
            {
                switch (id)
                {
                    case GEMS_PACK_1:
                        MoneyController.Instance.ChangeMoney(500, "real money");
                        break;
                    case GEMS_PACK_2:
                        MoneyController.Instance.ChangeMoney(1000, "real money");
                        break;
                    case GEMS_PACK_3:
                        MoneyController.Instance.ChangeMoney(5000, "real money");
                        break;
                    case GEMS_PACK_4:
                        MoneyController.Instance.ChangeMoney(20000, "real money");
                        break;
                    case GEMS_PACK_5:
                        MoneyController.Instance.ChangeMoney(60000, "real money");
                        break;
                    case GEMS_PACK_6:
                        MoneyController.Instance.ChangeMoney(120000, "real money");
                        break;

                    case NO_ADS:
                        AdsManager.Instance.DisableAllAd();
                        break;
                }
            }
        }
    }

    public void BuyX2(Action<bool> ended)
    {
        runtime = GameRoot.Instance;
        this.ended = ended;

        if (isInitialized)
        {
            controller.InitiatePurchase(DOUBLE_BLOCK);
        }
        else
        {
            isInitByUser = true;
        }
    }

    public void BuyNoAds(Action<bool> ended)
    {
        runtime = GameRoot.Instance;
        this.ended = ended;

        if (isInitialized)
        {
            controller.InitiatePurchase(NO_ADS);
        }
        else
        {
            isInitByUser = true;
        }
    }

    public void BuyGodEarth(Action<bool> ended)
    {
        runtime = GameRoot.Instance;
        this.ended = ended;

        if (isInitialized)
        {
            controller.InitiatePurchase(GOD_EARTH);
        }
        else
        {
            isInitByUser = true;
        }
    }

    public void BuyGodMoon(Action<bool> ended)
    {
        runtime = GameRoot.Instance;
        this.ended = ended;

        if (isInitialized)
        {
            controller.InitiatePurchase(GOD_MOON);
        }
        else
        {
            isInitByUser = true;
        }
    }

    public void BuyGemsPack(int index, Action<bool> ended)
    {
        runtime = GameRoot.Instance;
        this.ended = ended;

        if (isInitialized)
        {
            controller.InitiatePurchase(GEMS_PACK_ + index);
        }
        else
        {
            isInitByUser = true;
        }
    }

    public void RestorePurchases()
    {
        GameRoot.Instance.ShowLoadingScreen(true);

#if UNITY_ANDROID

        PromoController.Instance.ShowShopPromo((result) =>
        {
            if(!result)
                ShowNotInitializedError(); 
        });
 
#endif
    }

    private void ShowNotInitializedError()
    {
        GameRoot.Instance.ShowLoadingScreen(false);
        var popup = PromoController.Instance.popupPromo;

        popup.SkipButton.onClick.AddListener(delegate
        {
            PopupAnimationController.ClosePopup(popup.gameObject);
        });

        popup.NamePromo.text = "Error!";
        popup.DescriptionPromo.text = "An error has occurred. Please restart the game.";

        popup.SkipText.text = "Skip";
        popup.SkipText.gameObject.SetActive(true);

        popup.canBeClosedByBackButton = true;

        popup.gameObject.SetActive(true);
        popup.transform.SetAsLastSibling();
        popup.Open();
    }

    public static bool IsNonconsumable(string id)
    {
        return id == NO_ADS || id == GOD_EARTH || id == GOD_MOON;
    }
}
