using CalsaLio.Core.Signals;
using CalsaLio.Economy.Currency;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// The current or last game: soft currency earned while in gameplay and the game's duration.
    /// Reset at each start or restart; the game end records the end time.
    /// </summary>
    [UsedImplicitly]
    public class GameplayStatisticsModel : IGameplayStatistics {
        private readonly ISessionStatistics sessionStatistics;
        private float lastGameEndTime;

        public GameplayStatisticsModel(ISessionStatistics sessionStatistics, GameStartSignal gameStart, GameRestartSignal gameRestart,
                                       GameEndSignal gameEnd, OnSoftCurrencySignal softCurrency) {
            this.sessionStatistics = sessionStatistics;
            gameStart.AddListener(StartGame);
            gameRestart.AddListener(Reset);
            gameEnd.AddListener(EndGame);
            softCurrency.AddListener(data => TryRecordGameplaySoftCurrency(data.delta));
        }

        public int SoftCurrency { get; private set; }

        public float LastGameEndTime {
            set => lastGameEndTime = value;
        }

        public float LastGameDuration => lastGameEndTime - sessionStatistics.LastGameStartTime;

        public bool IsInGameplay { private get; set; }

        public void Reset() {
            SoftCurrency = 0;
        }

        /// <summary>
        /// Only gains made during gameplay count.
        /// </summary>
        public void TryRecordGameplaySoftCurrency(int value) {
            if (IsInGameplay && value > 0) {
                SoftCurrency += value;
            }
        }

        private void StartGame() {
            Reset();
            IsInGameplay = true;
        }

        private void EndGame() {
            LastGameEndTime = Time.unscaledTime;
            IsInGameplay = false;
        }
    }
}
