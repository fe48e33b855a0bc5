/*
 * Adds to IBonusItemModel a timer signal, a bonus-change signal, the seconds to collect, and
 * Refresh, whose keepProgress defaults to false.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IRetentionBonusModel : IBonusItemModel
    {
        RetentionBonusTimerUpdateSignal OnTimerUpdate { get; }
        RetentionBonusChangedSignal OnChangeBonus { get; }
        int SecondsToCollect { get; }
        void Refresh(bool keepProgress = false);
    }
}
