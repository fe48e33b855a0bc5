/*
 * Translates Unity Purchasing failure reasons into the project's own PurchaseFailureType, so
 * callers never depend on the Unity enum.
 */
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.API
{
    internal static class PurchaseFailureReasonExtensions
    {
        public static PurchaseFailureType GetFailureType(this PurchaseFailureReason reason)
        {
            // Each of the seven listed reasons maps to the type of the same name; PaymentDeclined,
            // for example, becomes PurchaseFailureType.PaymentDeclined. Any other reason,
            // including new values added to the Unity enum, becomes Unknown.
            var type = PurchaseFailureType.Unknown;
            switch (reason)
            {
                case PurchaseFailureReason.PurchasingUnavailable:
                    type = PurchaseFailureType.PurchasingUnavailable;
                    break;
                case PurchaseFailureReason.ExistingPurchasePending:
                    type = PurchaseFailureType.ExistingPurchasePending;
                    break;
                case PurchaseFailureReason.ProductUnavailable:
                    type = PurchaseFailureType.ProductUnavailable;
                    break;
                case PurchaseFailureReason.SignatureInvalid:
                    type = PurchaseFailureType.SignatureInvalid;
                    break;
                case PurchaseFailureReason.UserCancelled:
                    type = PurchaseFailureType.UserCancelled;
                    break;
                case PurchaseFailureReason.PaymentDeclined:
                    type = PurchaseFailureType.PaymentDeclined;
                    break;
                case PurchaseFailureReason.DuplicateTransaction:
                    type = PurchaseFailureType.DuplicateTransaction;
                    break;
            }

            return type;
        }
    }

}
