// Stand-in for Unity IAP (UnityEngine.Purchasing): the catalogue the code builds, the store listener and controller, and a store
// backend with no account: products load with the store's prices; a purchase answers unpaid (failed) unless a test's own call sets
// the store to pay; a paid purchase comes with a receipt and stays pending (delivered again at the next start) until it is
// confirmed; a restore delivers the non-consumables paid for.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Default;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        Product[] all { get; }
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        internal IWindowsIAP store;

        /// <summary>The module over the store backend that the Default factory made.</summary>
        public static StandardPurchasingModule Instance(IWindowsIAP store) => new StandardPurchasingModule { store = store };
    }

    public class ConfigurationBuilder
    {
        internal StandardPurchasingModule module;
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The module is cast, so any module other than StandardPurchasingModule throws
        /// InvalidCastException here, unlike Unity IAP, which takes any IPurchasingModule.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder { module = (StandardPurchasingModule)module };

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// The listener is called before Initialize returns, unlike Unity IAP, where initialization
        /// is asynchronous and the listener hears later. Products still pending reach
        /// ProcessPurchase right after OnInitialized, within this same call.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StoreController(listener, builder.module.store, builder.products);
            if (controller.all.Length == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            listener.OnInitialized(controller, controller);
            foreach (var product in controller.all.Where(p => builder.module.store.IsPending(p)))
                controller.Deliver(product);
        }
    }

    class StoreController : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
    {
        readonly IStoreListener listener;
        readonly IWindowsIAP store;

        public Product[] all { get; }

        public StoreController(IStoreListener listener, IWindowsIAP store, List<ProductDefinition> catalogue)
        {
            this.listener = listener;
            this.store = store;
            all = catalogue.Select(store.RetrieveProduct).Where(p => p != null).ToArray();
        }

        /// <summary>
        /// The listener's OnPurchaseFailed or ProcessPurchase runs before InitiatePurchase returns,
        /// unlike Unity IAP, where the store answers the purchase later.
        /// </summary>
        public void InitiatePurchase(string productId)
        {
            var product = all.FirstOrDefault(p => p.definition.id == productId);
            if (product == null)
                listener.OnPurchaseFailed(new Product(productId, null), PurchaseFailureReason.ProductUnavailable);
            else if (!store.Purchase(product))
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            else
                Deliver(product);
        }

        internal void Deliver(Product product)
        {
            if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
                store.FinaliseTransaction(product);
        }

        public void ConfirmPendingPurchase(Product product) => store.FinaliseTransaction(product);

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (var product in all.Where(store.IsOwned))
                Deliver(product);
            callback(true);
        }
    }
}

namespace UnityEngine.Purchasing.Default
{
    /// <summary>The store backend: prices, payment, pending and owned purchases.</summary>
    public interface IWindowsIAP
    {
        Product RetrieveProduct(ProductDefinition definition);
        bool Purchase(Product product);
        bool IsPending(Product product);
        bool IsOwned(Product product);
        void FinaliseTransaction(Product product);
    }

    /// <summary>The store with no account. Its state stays across starts, like the player's store account.</summary>
    public class Store : IWindowsIAP
    {
        /// <summary>A test's own setting: while true, the player pays for what is bought.</summary>
        public static bool Pays;
        /// <summary>The prices set on the store's console; a product missing from it is priced at the lowest tier.</summary>
        public static readonly Dictionary<string, decimal> Prices = new Dictionary<string, decimal>();
        static readonly Dictionary<string, string> pending = new Dictionary<string, string>();
        static readonly Dictionary<string, string> owned = new Dictionary<string, string>();
        static int transactions;

        public bool Mocked { get; }

        public Store(bool mocked) { Mocked = mocked; }

        /// <summary>A new player account (for tests): nothing paid, pending or owned.</summary>
        public static void Reset()
        {
            Pays = false;
            pending.Clear();
            owned.Clear();
        }

        public Product RetrieveProduct(ProductDefinition definition)
        {
            decimal price = Prices.TryGetValue(definition.id, out var p) ? p : 0.99m;
            var product = new Product(definition.id, "$" + price.ToString(System.Globalization.CultureInfo.InvariantCulture));
            product.definition.type = definition.type;
            product.metadata.localizedPrice = price;
            product.metadata.isoCurrencyCode = "USD";
            product.receipt = pending.TryGetValue(definition.id, out var receipt) || owned.TryGetValue(definition.id, out receipt) ? receipt : null;
            return product;
        }

        public bool Purchase(Product product)
        {
            if (!Pays)
                return false;
            product.receipt = Receipt(product.definition.id);
            pending[product.definition.id] = product.receipt;
            return true;
        }

        public bool IsPending(Product product) => pending.ContainsKey(product.definition.id);

        public bool IsOwned(Product product) => owned.ContainsKey(product.definition.id);

        public void FinaliseTransaction(Product product)
        {
            if (pending.Remove(product.definition.id, out var receipt) && product.definition.type != ProductType.Consumable)
                owned[product.definition.id] = receipt;
        }

        static string Receipt(string id) =>
            "{\"Store\":\"GooglePlay\",\"TransactionID\":\"GPA." + (++transactions) + "\",\"Payload\":\"{\\\"productId\\\":\\\"" + id + "\\\",\\\"purchaseState\\\":0}\"}";
    }
}
