using System.Collections;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// The continue offer after a loss: once per run, only while the continue ad is ready. It
    /// counts down in real time and ends in a skip (game end) unless the player continues first.
    /// </summary>
    public class ContinueTimerModel : IContinueTimerModel
    {
        private const float DURATION = 5f;

        [Inject] public OnContinueStartSignal OnStart { get; set; }
        [Inject] public OnContinueUpdateSignal OnUpdate { get; set; }
        [Inject] public OnContinueCompleteSignal OnComplete { get; set; }

        [Inject] private IFullscreenAdsModel fullscreenAds;
        [Inject] private GameStartSignal gameStart;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private GameEndSignal gameEnd;

        private Coroutine timer;
        private bool wasOffered;

        public bool IsOn => timer != null;

        public void Init()
        {
            gameStart.AddListener(Reset);
            gameRestart.AddListener(Reset);
        }

        public bool TryStartTimer()
        {
            if (IsOn || wasOffered || !fullscreenAds.IsAdReady(AdPlacement.Continue))
                return false;

            wasOffered = true;
            timer = CoroutineManager.StartCoroutine(CountDown());
            OnStart.Dispatch();
            return true;
        }

        private IEnumerator CountDown()
        {
            for (float left = DURATION; left > 0; left -= Time.unscaledDeltaTime)
            {
                OnUpdate.Dispatch(left / DURATION);
                yield return null;
            }
            Skip();
        }

        /// <summary>
        /// Ends the countdown (OnComplete) without deciding the run.
        /// </summary>
        public void StopTimer()
        {
            if (!IsOn)
                return;

            CoroutineManager.StopCoroutine(timer);
            timer = null;
            OnComplete.Dispatch();
        }

        public void Continue()
        {
            StopTimer();
            gameContinue.Dispatch();
        }

        public void Skip()
        {
            StopTimer();
            gameEnd.Dispatch();
        }

        /// <summary>
        /// A new run may be offered a continue again.
        /// </summary>
        public void Reset()
        {
            StopTimer();
            wasOffered = false;
        }
    }
}
