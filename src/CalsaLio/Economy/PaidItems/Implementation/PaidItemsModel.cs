/*
 * Decides whether a customization item is sold as a store product and maps between customization
 * IDs and product IDs through PaidItemsConfig. Both configs are fetched from the config service on
 * first use and cached; a null result is fetched again on the next access. An item counts as paid
 * only when it has a product ID and ProductsConfig returns info for that product. A paid-item
 * entry that points to an unknown product logs an error and counts as not paid.
 */
namespace CalsaLio.Economy.PaidItems.Implementation
{
    using System.Linq;
    using API;
    using Config;
    using CalsaLio.API;
    using JetBrains.Annotations;
    using CalsaLio.Purchases.Implementation;
    using CalsaLio.Purchases.Implementation.Configs;
    using UnityEngine;
    
    [UsedImplicitly]
    public class PaidItemsModel : IPaidItemsModel
    {
        [Inject] private IConfigService configService;

        private PaidItemsConfig paidItemsConfig;
        private ProductsConfig productsConfig;
        
        private PaidItemsConfig PaidItemsConfig
        {
            get
            {
                if (paidItemsConfig == null)
                {
                    paidItemsConfig = configService.GetConfig<PaidItemsConfig>();
                }

                return paidItemsConfig;
            }
        }

        private ProductsConfig ProductsConfig
        {
            get
            {
                if(productsConfig == null)
                {
                    productsConfig = configService.GetConfig<ProductsConfig>();
                }

                return productsConfig;
            } 
        }
        
        public bool IsPaidItem(CustomizationID id)
        {
            var productId = GetProductId(id);
            var productInfo = (ProductInfo)null;
            if (productId != null)
            {
                productInfo =  ProductsConfig.GetProductInfo(productId);

                if (productInfo == null)
                {
                    Debug.LogErrorFormat("[PaidItemsModel] {0} is set in PaidItemsConfig, but productId:{1} is missing in ProductsConfig", id, productId);
                }
            }

            return productId != null && productInfo != null;
        }

        public string GetProductId(CustomizationID id)
        {
            // The first entry with a matching ID wins; null when the item has no entry.
            var data = PaidItemsConfig.Items.FirstOrDefault(p => p.CustomizationID.Equals(id));
            return data?.ProductId;
        }

        public CustomizationID GetCustomizationId(string productId)
        {
            // The first entry with a matching product wins; null when no entry has that product.
            var data = PaidItemsConfig.Items.FirstOrDefault(p => p.ProductId.Equals(productId));
            return data?.CustomizationID;
        }
    }
}
