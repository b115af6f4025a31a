// Stand-in for the Unity IAP store (UnityEngine.Purchasing): it initialises at once and sells only the
// products it was configured with; every purchase fails as unpaid unless a test's own call sets
// UnityPurchasing.odenir.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class ConfigurationBuilder
    {
        internal List<string> urunler = new List<string>();
        public static ConfigurationBuilder Instance(IPurchasingModule modul) { return new ConfigurationBuilder(); }
        /// <summary>
        /// The product type is dropped here and only the id is kept, so every listed id behaves
        /// alike; Unity stores the type with each product's definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType tur) { urunler.Add(id); return this; }
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class UnityPurchasing
    {
        /// <summary>Stand-in only: false (unpaid) unless a test sets it.</summary>
        public static bool odenir;

        public static void Initialize(IStoreListener dinleyici, ConfigurationBuilder yapici)
        {
            Magaza m = new Magaza { dinleyici = dinleyici, urunler = yapici.urunler };
            dinleyici.OnInitialized(m, m);
        }

        class Magaza : IStoreController, IExtensionProvider
        {
            internal IStoreListener dinleyici;
            internal List<string> urunler;

            public void InitiatePurchase(string id)
            {
                Product urun = new Product { definition = new ProductDefinition { id = id } };
                // Unlike Unity, which hands the listener a product taken from the controller's
                // product collection, this stub builds a new Product from the id on every call.
                if (!urunler.Contains(id)) dinleyici.OnPurchaseFailed(urun, PurchaseFailureReason.ProductUnavailable);
                else if (odenir) dinleyici.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = urun });
                else dinleyici.OnPurchaseFailed(urun, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
