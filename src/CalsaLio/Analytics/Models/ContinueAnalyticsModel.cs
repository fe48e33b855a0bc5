/*
 * Logs continue-flow events and tracks whether a game has started. Init subscribes to three
 * signals. The continue timer ending and the game being continued each log an event. Game start
 * sets a flag that the skip-continue button mediator reads.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Content.Continue;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class ContinueAnalyticsModel
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] GameStartSignal gameStart;
        [Inject] OnContinueCompleteSignal continueComplete;
        [Inject] GameContinueSignal gameContinue;

        /// <summary>
        /// This class only ever sets it to true, so CanLogContinue stays true once the first game
        /// has started.
        /// </summary>
        bool gameStarted;
        
        public void Init()
        {
            gameStart.AddListener(OnGameStart);
            continueComplete.AddListener(OnTimerComplete);
            gameContinue.AddListener(OnGameContinue);
        }

        void OnGameStart()
        {
            gameStarted = true;
        }

        void OnTimerComplete()
        {
            var analyticsEvent = factory.CreateEvent("continue_time_end").ST1("gameplay").ST2("continue");
            analytics.LogEvent(analyticsEvent);
        }

        void OnGameContinue()
        {
            var analyticsEvent = factory.CreateEvent("game_continued").ST1("gameplay");
            analytics.LogEvent(analyticsEvent);
        }

        public bool CanLogContinue => gameStarted;
    }
}
