using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// The amount of a collected currency bonus.
    /// </summary>
    public class CollectCurrencyBonusSignal : HSignal<int>
    {
    }
}
