/*
 * Signal with no payload, in the iOS signals namespace.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API.Signals.iOS
{
    public class OnIOSRestoreFailureSignal : HSignal
    {
    }
}
