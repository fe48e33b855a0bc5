/*
 * Signal whose payload is a SubscriptionPurchaseData record.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API.Signals
{
    public class OnSubscriptionPurchasedSignal : HSignal<SubscriptionPurchaseData>
    {
    }
}
