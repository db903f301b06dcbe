// Stand-in for Unity's billing service (UnityEngine.Purchasing): no store here, so every purchase is declined.
// Only a test's own call may set Store.pays; then the purchase is handed to ProcessPurchase.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IPurchasingModule { }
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
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> liste = new List<Product>();
        public Product WithID(string id) => liste.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection urunler = new ProductCollection();
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            urunler.liste.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
            return this;
        }
    }

    public class Store : IStoreController, IExtensionProvider
    {
        public static bool pays;
        readonly IStoreListener dinleyici;
        public ProductCollection products { get; }

        internal Store(IStoreListener listener, ProductCollection urunler)
        {
            dinleyici = listener;
            products = urunler;
        }

        /// <summary>
        /// Unlike Unity, which answers a purchase later once the store replies, this stub answers
        /// before returning, from the static pays flag alone.
        /// </summary>
        public void InitiatePurchase(Product product)
        {
            if (pays)
                dinleyici.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            else
                dinleyici.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Unlike Unity, which initializes asynchronously and calls OnInitialized later, this stub
        /// calls it before Initialize returns.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.urunler);
            listener.OnInitialized(store, store);
        }
    }
}
