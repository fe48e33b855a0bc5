/*
 * Signal carrying both the product and the mapped PurchaseFailureType.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API.Signals
{
    public class OnPurchaseFailureSignal : HSignal<IProductInfo, PurchaseFailureType>
    {
    }
}
