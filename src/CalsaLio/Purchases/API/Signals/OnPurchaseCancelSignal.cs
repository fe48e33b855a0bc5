/*
 * Signal with an IProductInfo payload; it declares no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API.Signals
{
    public class OnPurchaseCancelSignal : HSignal<IProductInfo>
    {
    }
}
