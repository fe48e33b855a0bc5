/*
 * Strategy with one Collect call, which receives the bonus data and the economy model to act on.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{
    public interface ICollectBonus
    {
        void Collect(IBonusData bonusData, IEconomyModel economy);
    }
}
