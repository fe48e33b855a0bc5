/*
 * Tracks a coarse game state label for analytics. It starts as "menu", becomes "pause" on pause
 * and "game_end" on game end, and returns to "menu" on restart. The settings button and window
 * mediators read State to tag their events.
 */
using CalsaLio.Core.Signals;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// Model that get information about current game state
    /// </summary>
    [UsedImplicitly]
    public class GameStateAnalyticsModel
    {
        [Inject] protected GamePauseSignal gamePause;
        [Inject] protected GameEndSignal gameEnd;
        [Inject] protected GameRestartSignal gameRestart;
        
        string state = "menu";
        public string State
        {
            get => state;
            protected set => state = value;
        }

        /// <summary>
        /// Virtual, with protected signals and a protected setter, so a subclass can listen to more
        /// signals and set other labels.
        /// </summary>
        public virtual void Init()
        {
            gamePause.AddListener(OnGamePause);
            gameEnd.AddListener(OnGameEnd);
            gameRestart.AddListener(OnGameRestart);
        }

        void OnGamePause()
        {
            State = "pause";
        }
        void OnGameEnd()
        {
            State = "game_end";
        }

        void OnGameRestart()
        {
            State = "menu";
        }
    }
}
