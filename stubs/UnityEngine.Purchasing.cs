// Stand-in for the Unity IAP store (billing service, not rebuilt). Initialize answers with a
// controller holding the requested products found in PriceList, the price list the caller sets.
// Nothing can be bought: there is no purchase call, and nothing is ever paid.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable }

    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string priceString, string currencyCode, decimal price)
        {
            localizedPriceString = priceString;
            isoCurrencyCode = currencyCode;
            localizedPrice = price;
        }

        public string localizedPriceString { get; }
        public string isoCurrencyCode { get; }
        public decimal localizedPrice { get; }
    }

    public class Product
    {
        internal Product(string id, ProductMetadata metadata)
        {
            this.id = id;
            this.metadata = metadata;
        }

        public string id { get; }
        public ProductMetadata metadata { get; }
    }

    public class ProductCollection
    {
        readonly Dictionary<string, Product> byId;

        internal ProductCollection(IEnumerable<Product> products) { byId = products.ToDictionary(p => p.id); }

        public Product WithID(string id) => byId.TryGetValue(id, out Product p) ? p : null;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The store's prices by product id, set by the caller.</summary>
        public static readonly Dictionary<string, ProductMetadata> PriceList = new Dictionary<string, ProductMetadata>();

        sealed class Controller : IStoreController
        {
            public ProductCollection products { get; set; }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<Product> found = builder.ids.Where(PriceList.ContainsKey).Select(id => new Product(id, PriceList[id])).ToList();
            // The listener is answered at once, inside Initialize, and gets null extensions,
            // whereas Unity IAP answers later and passes an extension provider.
            if (found.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else listener.OnInitialized(new Controller { products = new ProductCollection(found) }, null);
        }
    }
}
