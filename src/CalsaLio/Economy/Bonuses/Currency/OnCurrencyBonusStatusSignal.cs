using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Whether the currency bonus can be collected now.
    /// </summary>
    public class OnCurrencyBonusStatusSignal : HSignal<bool>
    {
    }
}
