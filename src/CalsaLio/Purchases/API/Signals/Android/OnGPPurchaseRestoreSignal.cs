/*
 * Signal with an IProductInfo payload, in the Android signals namespace.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API.Signals.Android
{
    public class OnGPPurchaseRestoreSignal : HSignal<IProductInfo>
    {
    }
}
