/*
 * Holds the current session's statistics in memory: plain settable values such as start time,
 * duration, games played and stage, plus two ads statistics objects.
 * UpdateLastGameStartTimeCommand writes LastGameStartTime here.
 */
using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation {
    [UsedImplicitly]
    public class SessionStatisticsModel : ISessionStatistics {
        /// <summary>
        /// Created once and readonly; the getters return the same instances, so callers change them
        /// in place.
        /// </summary>
        private readonly AdsDeathsAndLevelsStatistics adsDeathsAndLevelsStatistics = new AdsDeathsAndLevelsStatistics();
        private readonly AdsTimeStatistics            adsTimeStatistics            = new AdsTimeStatistics();

        public float LastGameStartTime {
            get;
            set;
        }

        public float LastGameDuration {
            get;
            set;
        }

        public int GamesPlayed {
            get;
            set;
        }

        public int CurrentStage {
            get;
            set;
        }

        public int DeathsAndLevelsCount {
            get;
            set;
        }

        public AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics {
            get {
                return adsDeathsAndLevelsStatistics;
            }
        }

        public AdsTimeStatistics AdsTimeStatistics {
            get {
                return adsTimeStatistics;
            }
        }
    }
}
