/*
 * Lifetime counters, each saved in prefs under one key prefix so it survives restarts. The
 * constructor subscribes to game end, level change and ad completion, so those counters update
 * from the moment the model is made. Sessions and taps change only through their setters, and
 * sessions are raised by InitStatisticsCommand.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// Counters kept in prefs. A game counts at each game end, the level follows each level change
    /// and every finished or skipped fullscreen ad counts as displayed.
    /// </summary>
    [UsedImplicitly]
    public class LifetimeStatisticsModel : ILifetimeStatistics {
        private const string KEY = "CalsaLio.Statistics.Lifetime.";

        private readonly IntPP gamesPlayed = new IntPP(KEY + "GamesPlayed", 0);
        private readonly IntPP sessionsCount = new IntPP(KEY + "SessionsCount", 0);
        private readonly LongPP tapsCount = new LongPP(KEY + "TapsCount");
        private readonly IntPP adsDisplayedCount = new IntPP(KEY + "AdsDisplayedCount", 0);
        private readonly IntPP interstitialAdsDisplayedCount = new IntPP(KEY + "InterstitialAdsDisplayedCount", 0);
        private readonly IntPP currentLevel = new IntPP(KEY + "CurrentLevel", 0);

        public LifetimeStatisticsModel(GameEndSignal gameEnd, CurrentLevelChangeSignal levelChange, OnAdCompleteSignal adComplete) {
            // The ++ reads the saved value and writes it back through the setter.
            gameEnd.AddListener(() => GamesPlayed++);
            levelChange.AddListener(level => CurrentLevel = level);
            adComplete.AddListener(CountAd);
        }

        public int GamesPlayed {
            get => gamesPlayed;
            set => gamesPlayed.Value = value;
        }

        public int SessionsCount {
            get => sessionsCount;
            set => sessionsCount.Value = value;
        }

        /// <summary>
        /// Saved as a long but exposed as uint; the getter casts the stored value down.
        /// </summary>
        public uint TapsCount {
            get => (uint) tapsCount.Value;
            set => tapsCount.Value = value;
        }

        public int AdsDisplayedCount {
            get => adsDisplayedCount;
            set => adsDisplayedCount.Value = value;
        }

        public int InterstitialAdsDisplayedCount {
            get => interstitialAdsDisplayedCount;
            set => interstitialAdsDisplayedCount.Value = value;
        }

        public int CurrentLevel {
            get => currentLevel;
            set => currentLevel.Value = value;
        }

        private void CountAd(AdResultData ad) {
            // Failed ads are the only result not counted.
            if (ad.result == AdResult.Failed) {
                return;
            }

            // Every non-failed ad raises the total; an interstitial also raises its own count, so
            // one interstitial adds one to both counters and any other placement adds only to the
            // total.
            AdsDisplayedCount++;
            if (ad.placement.IsInterstitial()) {
                InterstitialAdsDisplayedCount++;
            }
        }
    }
}
