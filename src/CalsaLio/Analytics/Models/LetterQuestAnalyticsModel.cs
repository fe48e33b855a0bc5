/*
 * Sends analytics for the letter-collection feature: once Init subscribes the handlers to the
 * letter signals, timer and letters-screen shows, speed-ups and free letters become events tagged
 * "bonus", and item bonuses become customization-unlock events. Events describe word progress
 * while a word is active and timer speed-up progress otherwise. The inherited State string also
 * records whether the letters timer is on screen, and the prior state is cached so it can be
 * restored.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class LetterQuestAnalyticsModel : GameStateAnalyticsModel
    {
        [Inject] private IConfigService configService;
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private IAnalyticsService analytics;
        [Inject] private CustomizationAnalyticsModel customizationAnalytics;
        
        [Inject] private OnLettersTimerShowSignal onLetterTimerShow;
        [Inject] private OnLettersContainerShowSignal onLettersContainerShow;
        [Inject] private OnSpeedItUpExecutedSignal onSpeedItUp;
        [Inject] private OnFreeLetterExecutedSignal onFreeLetter;
        [Inject] private OnLettersButtonClickSignal onLetterButtonCLicked;
        [Inject] private OnLettersBonusCollectedSignal onLetterBonusCollected;
        
        /// <summary>
        /// Set in Init, which must run before any event is logged without an active word, since
        /// SpeedUpStepsToComplete reads it.
        /// </summary>
        private LetterQuestConfig letterConfig;

        /// <summary>
        /// Holds the state that was current before the timer was shown; it is restored when the
        /// timer is shown again or the letters button is clicked.
        /// </summary>
        private string preTimerStateCache;

        private int SpeedUpStepsToComplete
        {
            // Number of boosts needed to skip the whole timer, rounded up: with 30 percent per
            // boost, 100 / 30 = 3.33 becomes 4.
            get { return Mathf.CeilToInt(100f / letterConfig.WordInfo.PercentOfTimeToSkip); }
        }

        public override void Init()
        {
            base.Init();

            letterConfig = configService.GetConfig<LetterQuestConfig>();
            
            onLetterTimerShow.AddListener(OnTimerShowHandler);
            onLettersContainerShow.AddListener(OnLettersShowHandler);
            onSpeedItUp.AddListener(LogLettersSpeedUpFinished);
            onFreeLetter.AddListener(LogFreeLetterFinished);
            onLetterButtonCLicked.AddListener(OnLetterButtonClickHandler);
            onLetterBonusCollected.AddListener(LogCustomizationUnlocked);
        }

        public void LogAnalytics(string name, string st2 = null, string st3 = null)
        {
            AnalyticsEvent evt = factory.CreateEvent(name).ST1("bonus");
            
            // st2 and st3 are added only when given, so a caller can pass only st3, as
            // LogWindowAnalytics does.
            if (st2 != null) evt.ST2(st2);
            if (st3 != null) evt.ST3(st3);
            
            if (lettersModel.WordData.IsWordActive)
            {
                evt.Parameter("letters_collected", lettersModel.WordData.CollectedString.Length)
                   .Parameter("word_length", lettersModel.WordData.CurrentWord.Length);
            }
            else
            {
                evt.Parameter("speedup_steps_completed", lettersModel.WordData.TimerBoostCount)
                   .Parameter("speedup_steps_to_complete", SpeedUpStepsToComplete);
            }

            analytics.LogEvent(evt);
        }

        private void OnTimerShowHandler()
        {
            // If the timer is already showing, the earlier state is restored first, so the event
            // reports it and the cache is not overwritten with "letters_timer".
            if (State == "letters_timer")
            {
                State = preTimerStateCache;
            }
            
            LogWindowAnalytics("letter_timer_show", State);
            preTimerStateCache = State;
            State = "letters_timer";
        }

        private void OnLetterButtonClickHandler()
        {
            if (State == "letters_timer")
            {
                State = preTimerStateCache;
            }
        }

        private void OnLettersShowHandler()
        {
            LogWindowAnalytics("letters_screen_show", State);
        }

        private void LogLettersSpeedUpFinished()
        {
            LogAnalytics("letters_speedup_finished");
        }

        private void LogFreeLetterFinished()
        {
            LogAnalytics("free_letter_finished");
        }
        
        private void LogWindowAnalytics(string name, string state)
        {
            LogAnalytics(name, null, state);
        }

        /// <summary>
        /// Only item bonuses are logged; other kinds of bonus data are ignored.
        /// </summary>
        private void LogCustomizationUnlocked(Economy.Bonuses.RetentionBonus.Data.IBonusData bonusData)
        {
            if (bonusData is Economy.Bonuses.RetentionBonus.Data.ItemBonusData item)
            {
                customizationAnalytics.LogPresetUnlocked(item.CustomizationID, "bonus", "letters_game");
            }
        }
    }
}
