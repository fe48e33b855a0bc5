/*
 * Declares a settable retention bonus claim count and a soft currency balance of totals added and
 * spent, plus Init.
 */
using CalsaLio.Economy.API;
using CalsaLio.Statistics.Structs;

namespace CalsaLio.Statistics.API
{
    public interface IEconomyStatistics
    {
        int RetentionBonusesClaimed { get; set; }
        SoftCurrencyBalance SoftCurrencyBalance { get; }
        void Init();
    }
}
