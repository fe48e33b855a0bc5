// Stand-in for the billing store behind Unity IAP (UnityEngine.Purchasing): on the next frame it initializes with the catalogue, priced in US dollars as
// the configured one (the ProductsConfig data), and delivers the products owned before again; it holds one purchase at a time and answers it cancelled
// (unpaid) on the next frame unless a test's own Pay() pays it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    /// <summary>The stand-in store; its static members are stand-in only, for the tests and the start.</summary>
    public sealed class StoreStandIn : MonoBehaviour, IStoreController, IExtensionProvider, IAppleExtensions
    {
        private static readonly HashSet<string> owned = new HashSet<string>();
        private static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>();
        private static int transactions;
        private static StoreStandIn store;

        private IStoreListener listener;
        private Product pending;
        private bool initialized;
        private int pendingFrame;

        static StoreStandIn() => Engine.OnReset += () => { owned.Clear(); prices.Clear(); transactions = 0; store = null; };

        public ProductCollection products { get; private set; }

        /// <summary>Stand-in only: the buyer pays the purchase in progress; the store hands it to ProcessPurchase.</summary>
        public static void Pay()
        {
            Product product = store.pending;
            store.pending = null;
            if (product.definition.type != ProductType.Consumable) owned.Add(product.definition.id);
            store.Deliver(product);
        }

        internal static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var go = new GameObject("[StoreStandIn]");
            DontDestroyOnLoad(go);
            store = go.AddComponent<StoreStandIn>();
            store.listener = listener;
            ReadCatalogue();
            store.products = new ProductCollection { all = builder.products.Select(NewProduct).ToArray() };
        }

        /// <summary>The store's catalogue prices: the configured ones, as the store console holds them.</summary>
        private static void ReadCatalogue()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Configs", "Purchases", "ProductsConfig.json");
            if (!File.Exists(file)) return;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                foreach (JsonElement product in doc.RootElement.GetProperty("products").EnumerateArray())
                {
                    prices[product.GetProperty("shopId").GetString()] = product.GetProperty("priceCents").GetInt32() / 100m;
                }
            }
        }

        private static Product NewProduct(ProductDefinition definition)
        {
            var product = new Product { definition = definition, availableToPurchase = true };
            if (prices.TryGetValue(definition.id, out decimal price))
            {
                product.metadata = new ProductMetadata
                {
                    localizedPrice = price,
                    isoCurrencyCode = "USD",
                    localizedPriceString = price.ToString(CultureInfo.InvariantCulture)
                };
            }
            if (owned.Contains(definition.id)) product.receipt = Receipt(definition.id, "owned-" + definition.id);
            return product;
        }

        private static string Receipt(string id, string transaction) =>
            "{\"Store\":\"StandIn\",\"TransactionID\":\"" + transaction + "\",\"Payload\":\"" + id + "\"}";

        public void InitiatePurchase(Product product)
        {
            if (pending != null)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending);
                return;
            }
            pending = product;
            pendingFrame = Engine.FrameCount;
        }

        public T GetExtension<T>() => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback)
        {
            ReplayOwned();
            callback(true);
        }

        private void ReplayOwned()
        {
            foreach (Product product in products.all.Where(p => owned.Contains(p.definition.id)))
            {
                Deliver(product);
            }
        }

        private void Deliver(Product product)
        {
            product.transactionID = "T" + ++transactions;
            product.receipt = Receipt(product.definition.id, product.transactionID);
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        private void Update()
        {
            if (!initialized)
            {
                initialized = true;
                listener.OnInitialized(this, this);
                ReplayOwned();
            }
            if (pending == null || pendingFrame == Engine.FrameCount) return;
            Product product = pending;
            pending = null;
            listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
        }
    }
}
