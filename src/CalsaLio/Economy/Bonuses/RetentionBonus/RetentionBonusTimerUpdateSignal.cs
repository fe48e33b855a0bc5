using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Seconds left until the current retention bonus can be collected.
    /// </summary>
    public class RetentionBonusTimerUpdateSignal : HSignal<int>
    {
    }
}
