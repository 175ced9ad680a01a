using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using Newtonsoft.Json;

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
    public static InAppPurchases instance;

    /// <summary>
    /// Builds the catalogue and starts the store; GameRoot makes the one instance.
    /// </summary>
    public InAppPurchases()
    {
        instance = this;
        runtime = GameRoot.Instance;
        products = new[]
        {
            new ProductForPurchasing(DOUBLE_BLOCK, ProductType.NonConsumable, ProductSubtype.double_blocks),
            new ProductForPurchasing(NO_ADS, ProductType.NonConsumable, ProductSubtype.noads),
            new ProductForPurchasing(GOD_EARTH, ProductType.NonConsumable, ProductSubtype.character),
            new ProductForPurchasing(GOD_MOON, ProductType.NonConsumable, ProductSubtype.character),
            new ProductForPurchasing(GEMS_PACK_1, ProductType.Consumable, ProductSubtype.hard),
            new ProductForPurchasing(GEMS_PACK_2, ProductType.Consumable, ProductSubtype.hard),
            new ProductForPurchasing(GEMS_PACK_3, ProductType.Consumable, ProductSubtype.hard),
            new ProductForPurchasing(GEMS_PACK_4, ProductType.Consumable, ProductSubtype.hard),
            new ProductForPurchasing(GEMS_PACK_5, ProductType.Consumable, ProductSubtype.hard),
            new ProductForPurchasing(GEMS_PACK_6, ProductType.Consumable, ProductSubtype.hard)
        };
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance(UnityEngine.Purchasing.Default.Factory.Create(false)));
        foreach (ProductForPurchasing product in products)
            builder.AddProduct(product.id, product.type);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
        isInitialized = true;
        Localization.instance.OnReceivedLocalizedPrices(controller.all);

        if (!isInitByUser)
            return;

        runtime.StopAllCoroutines();

        controller.InitiatePurchase(products[0].id);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("IAP Initialize Failed");
        Analytics.InAppPurchasesInitFailed(error.ToString());

        runtime.StopAllCoroutines();

        ended?.Invoke(false);
        ended = null;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        runtime.StopAllCoroutines();
        Debug.LogError("IAP Purchase Failed");
        Analytics.PurchaseFailed(i.definition.id + ": " + p);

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

        // Only a store receipt with a transaction for this product counts as paid.
        Receipt receipt = product.hasReceipt ? JsonConvert.DeserializeObject<Receipt>(product.receipt) : default;
        bool isVerify = !string.IsNullOrEmpty(receipt.TransactionID) && receipt.Payload != null && receipt.Payload.Contains(product.definition.id);

        if (isVerify)
        {
#if DEBUG
            Debug.LogError($"<color=#34eb3a>{product.definition.id} validate!</color>");
#endif

            ApplyIap(product.definition.id);
            controller.ConfirmPendingPurchase(product);

            ended?.Invoke(true);
            Analytics.InAppPurchase(product);
        }
        else
        {
            ended?.Invoke(false);
            Analytics.NotValidInAppPurchase(product.definition.id);
        }

        isByUserClick = false;
        ended = null;
    }

    private void ApplyIap(string id)
    {
        if (id == DOUBLE_BLOCK)
        {
            GameController.Instance.AddAndApplyPurchase(id);
        }
        else
        {
            if (id == GOD_EARTH)
            {
                GameController.Instance.AddAndApplyPurchase(id);
            }
            else if (id == GOD_MOON)
            {
                GameController.Instance.AddAndApplyPurchase(id);
            }
            else
            {
                switch (id)
                {
                    case GEMS_PACK_1:
                        GameController.Instance.hard += 500;
                        break;
                    case GEMS_PACK_2:
                        GameController.Instance.hard += 1000;
                        break;
                    case GEMS_PACK_3:
                        GameController.Instance.hard += 5000;
                        break;
                    case GEMS_PACK_4:
                        GameController.Instance.hard += 20000;
                        break;
                    case GEMS_PACK_5:
                        GameController.Instance.hard += 60000;
                        break;
                    case GEMS_PACK_6:
                        GameController.Instance.hard += 120000;
                        break;

                    case NO_ADS:
                        GameController.Instance.settings.noAdsBought = true;
                        GameController.Instance.AddAndApplyPurchase(id);
                        break;
                }
            }
        }
    }

    internal Product GetProduct(string id) => Array.Find(controller.all, p => p.definition.id == id);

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

        extensions.GetExtension<IGooglePlayStoreExtensions>().RestoreTransactions((result) =>
        {
            GameRoot.Instance.ShowLoadingScreen(false);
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
            UIController.ClosePopup(popup.gameObject);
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
