/*
 * Adds each soft-currency update from the economy model to a lifetime added or spent total in
 * prefs. Nothing counts until Init subscribes, which InitStatisticsCommand does.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.API;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Structs;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// Soft currency added and spent over the app's life and the retention bonuses claimed, kept in
    /// prefs.
    /// </summary>
    [UsedImplicitly]
    public class EconomyStatisticsModel : IEconomyStatistics {
        private const string KEY = "CalsaLio.Statistics.Economy.";

        [Inject]
        private IEconomyModel economy;

        private readonly IntPP added = new IntPP(KEY + "SoftCurrencyAdded", 0);
        private readonly IntPP spent = new IntPP(KEY + "SoftCurrencySpent", 0);
        private readonly IntPP retentionBonusesClaimed = new IntPP(KEY + "RetentionBonusesClaimed", 0);

        public int RetentionBonusesClaimed {
            get => retentionBonusesClaimed;
            set => retentionBonusesClaimed.Value = value;
        }

        /// <summary>
        /// A new balance is built on each read from the current saved totals.
        /// </summary>
        public SoftCurrencyBalance SoftCurrencyBalance => new SoftCurrencyBalance {added = added, spent = spent};

        public void Init() {
            economy.OnSoftCurrency.AddListener(Record);
        }

        private void Record(SoftCurrencyUpdateData data) {
            if (data.delta > 0) {
                added.Value += data.delta;
            } else {
                // Delta is zero or negative here, so subtracting it grows spent: a delta of -30
                // adds 30, and a zero delta changes nothing.
                spent.Value -= data.delta;
            }
        }
    }
}
