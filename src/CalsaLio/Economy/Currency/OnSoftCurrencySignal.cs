using CalsaLio.Strange;
using CalsaLio.Economy.API;

namespace CalsaLio.Economy.Currency
{
    /// <summary>
    /// The new balance and its change, on every change.
    /// </summary>
    public class OnSoftCurrencySignal : HSignal<SoftCurrencyUpdateData>
    {
    }
}
