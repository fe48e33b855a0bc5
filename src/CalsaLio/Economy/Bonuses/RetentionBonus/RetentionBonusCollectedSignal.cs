using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The retention bonus just collected.
    /// </summary>
    public class RetentionBonusCollectedSignal : HSignal<IBonusData>
    {
    }
}
