using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals
{
    /// <summary>
    /// The cross-promo button must hide now.
    /// </summary>
    public class HideCrossPromoSignal : HSignal { }
}
