/*
 * A ScriptableObject asset holding the product list and finding one product by IdType, by
 * ProductId, or by ProductId or ShopId. Every lookup goes through one helper. That helper returns
 * the first match in list order, so among duplicates the earlier entry wins, and it returns null
 * when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation.Configs
{
    [CreateAssetMenu(fileName = "ProductsConfig.asset", menuName = "CalsaLio/Purchases/ProductsConfig")]
    public class ProductsConfig : AbstractConfig
    {
        [SerializeField] public List<ProductInfo> products;

        /// <summary>
        /// Returns the first product of that IdType; later products sharing the type are never
        /// returned by this overload.
        /// </summary>
        public ProductInfo GetProductInfo(ProductIdType productIdType)
        {
            return GetProductFirstBasedOnPredicate(p => p.IdType == productIdType);
        }

        public ProductInfo GetProductInfo(string productId)
        {
            return GetProductFirstBasedOnPredicate(p => p.ProductId == productId);
        }

        /// <summary>
        /// A non-empty id matches ProductId or ShopId whatever the IdType; otherwise the first
        /// product of that IdType.
        /// </summary>
        public ProductInfo GetProductInfo(ProductIdType productIdType, string productId)
        {
            return string.IsNullOrEmpty(productId) ? GetProductInfo(productIdType)
                : GetProductFirstBasedOnPredicate(p => p.ProductId == productId || p.ShopId == productId);
        }

        private ProductInfo GetProductFirstBasedOnPredicate(System.Func<ProductInfo, bool> predicate)
        {
            ProductInfo result = null;
            // A null or empty list gives null instead of an exception from FirstOrDefault on null.
            if (products != null && products.Count > 0)
            {
                result = products.FirstOrDefault(predicate);
            }

            return result;
        }
    }
}
