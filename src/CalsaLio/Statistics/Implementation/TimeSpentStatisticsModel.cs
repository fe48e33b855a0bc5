using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// Seconds spent in the app: the saved total plus the real time counted since the last mark.
    /// Saved when the app goes to the background; the time spent there is not counted.
    /// </summary>
    [UsedImplicitly]
    public class TimeSpentStatisticsModel : ITimeSpentStatistics {
        private readonly LongPP savedSeconds = new LongPP("CalsaLio.Statistics.TimeSpent");
        private float countingSince = Time.realtimeSinceStartup;

        public TimeSpentStatisticsModel() {
            PauseManager.OnPause += paused => {
                if (paused) UpdateAndSave();
                else ResetCounting();
            };
        }

        private long CountedSeconds => (long) (Time.realtimeSinceStartup - countingSince);

        public long GetTime() {
            return savedSeconds.Value + CountedSeconds;
        }

        /// <summary>
        /// Whole seconds move to the saved total; the fraction keeps counting.
        /// </summary>
        public void UpdateAndSave() {
            long counted = CountedSeconds;
            savedSeconds.Value += counted;
            countingSince += counted;
        }

        public void ResetCounting() {
            countingSince = Time.realtimeSinceStartup;
        }
    }
}
