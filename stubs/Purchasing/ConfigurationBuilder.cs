// Stand-in for Unity IAP's ConfigurationBuilder and UnityPurchasing (UnityEngine.Purchasing): the catalogue and the start of the stand-in store.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Starts the stand-in store with the builder's products; it answers on the next frame.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => StoreStandIn.Initialize(listener, builder);
    }
}
