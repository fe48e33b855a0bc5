using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals
{
    /// <summary>
    /// The cross-promo button may show now.
    /// </summary>
    public class ShowCrossPromoSignal : HSignal { }
}
