/*
 * Signal with no payload; it declares no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API.Signals
{
    public class OnIOSPurchaseRestorationInitSignal : HSignal
    {
    }
}
