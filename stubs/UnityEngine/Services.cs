// Stand-ins for outside services that are not rebuilt: the ad service (UnityEngine.Advertisements:
// Show prints the placement it would show), the billing service (UnityEngine.Purchasing: products
// from the builder, every purchase answered unpaid; a purchase completes only when a test itself
// calls the listener's ProcessPurchase) and the localization package that several files import.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        /// <summary>
        /// This stub marks the service ready at once and ignores both arguments, while the real
        /// service starts up asynchronously and can fail.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static void Show(string placementId) { Engine.Out.WriteLine("(an ad is shown: " + placementId + ")"); }

        internal static void Reset() { isInitialized = false; }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; }
        public string localizedPriceString { get; }

        public ProductMetadata(string title, string price) { localizedTitle = title; localizedPriceString = price; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        /// <summary>
        /// Always true in this stub, while the real store reports whether it can sell the product.
        /// </summary>
        public bool availableToPurchase { get { return true; } }

        // No store answers here: the title is the product id and no price is known.
        public Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata(definition.id, string.Empty);
        }
    }

    public class ProductCollection
    {
        readonly List<Product> all;

        internal ProductCollection(List<Product> all) { this.all = all; }

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        /// <summary>
        /// The module is ignored in this stub.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        class StoreController : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            // The store stand-in takes no payment: every purchase is answered unpaid.
            public void InitiatePurchase(Product product)
            {
                Engine.Out.WriteLine("(the store stand-in takes no payment)");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController controller = new StoreController
            {
                listener = listener,
                products = new ProductCollection(builder.products.Select(d => new Product(d)).ToList())
            };
            // OnInitialized is called at once and OnInitializeFailed never is, while the real
            // service answers later and can report failure.
            listener.OnInitialized(controller, controller);
        }
    }
}

namespace Assets.SimpleLocalization.Scripts
{
    /// <summary>Placeholder of the localization package: imported, nothing in it is called.</summary>
    public static class LocalizationManager { }
}
