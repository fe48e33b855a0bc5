/*
 * Converts the project's IAP product type to Unity Purchasing's ProductType.
 */
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.API
{
    internal static class ProductTypeExtensions
    {
        public static ProductType GetPurchasingType(this IAPProductType type)
        {
            // Consumable is the fallback for any value not matched below, so an unknown product
            // type is treated as consumable.
            var purchasingType = ProductType.Consumable;

            switch (type)
            {
                case IAPProductType.Subscription:
                    purchasingType = ProductType.Subscription;
                    break;
                case IAPProductType.NonConsumable:
                    purchasingType = ProductType.NonConsumable;
                    break;
                case IAPProductType.Consumable:
                    purchasingType = ProductType.Consumable;
                    break;
            }

            return purchasingType;
        }
    }
}
