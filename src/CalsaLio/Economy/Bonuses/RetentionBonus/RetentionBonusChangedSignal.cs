using CalsaLio.Strange;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The new current retention bonus, null when none is left.
    /// </summary>
    public class RetentionBonusChangedSignal : HSignal<IBonusData>
    {
    }
}
