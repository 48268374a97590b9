// Stand-in for Unity IAP (UnityEngine.Purchasing): no store is reached and nothing is ever paid.
// Initialize hands the listener a controller holding the added products; every purchase it starts
// is declined (PaymentDeclined). A PurchaseEventArgs made by hand stands for a paid purchase in tests
// alone.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; }

        public Product(string id, bool availableToPurchase)
        {
            definition = new ProductDefinition { id = id };
            this.availableToPurchase = availableToPurchase;
        }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is ignored and every product is available to purchase.
            products.all.Add(new Product(id, true));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Calls OnInitialized at once, inside Initialize, and never OnInitializeFailed; Unity
            // IAP calls back later, once the store answers.
            var store = new Store { listener = listener, products = builder.products };
            listener.OnInitialized(store, store);
        }

        // The store: it answers every purchase unpaid.
        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("Store: purchase of " + product.definition.id + " declined");
                // Every purchase fails here, so ProcessPurchase is never called; in Unity IAP a
                // paid purchase goes to ProcessPurchase.
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
