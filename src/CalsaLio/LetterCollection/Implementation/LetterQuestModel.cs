/*
 * Runs the letter quest on top of WordData and LetterData, which Init builds from the two configs.
 * Init must run before any other member. TryGetLetter hands out the word's next letter when the
 * quest is enabled, a word is active and unclaimed, and the pacing allows it. CollectLetter only
 * accepts that same next letter. A coroutine polls each second for the next word, and finished ads
 * either add a free letter or skip the word timer.
 */
using System.Collections;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    /// <summary>
    /// The letter quest: a word is collected letter by letter during runs and claimed for its
    /// reward; then the next word waits for its timer. A finished FreeLetter ad collects the next
    /// letter, a finished SpeedUpWordTimer ad shortens the wait.
    /// </summary>
    [UsedImplicitly]
    public class LetterQuestModel : ILetterQuestModel
    {
        private const string LETTER_PREFAB = "LetterCollection/LetterPickup";

        [Inject] private IConfigService configService;
        [Inject] private ILettersBonusModel lettersBonusModel;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private OnNextWordAvailableSignal onNextWordAvailable;
        [Inject] private OnFreeLetterExecutedSignal onFreeLetterExecuted;
        [Inject] private OnSpeedItUpExecutedSignal onSpeedItUpExecuted;
        [Inject] private GameStartSignal gameStart;
        [Inject] private GameRestartSignal gameRestart;

        /// <summary>
        /// Counts every accepted letter, including free ones from ads. Nothing in this model resets
        /// it.
        /// </summary>
        private readonly IntPP lettersCollectedLifetime = new IntPP("CalsaLio.LetterCollection.lettersCollectedLifetime", 0);
        private LetterQuestConfig config;

        public bool IsEnabled => config.IsEnabled;
        public IWordData WordData { get; private set; }
        public ILetterData LetterData { get; private set; }
        public int LettersCollectedLifetime => lettersCollectedLifetime;

        public void Init()
        {
            config = configService.GetConfig<LetterQuestConfig>();
            WordData = new WordData(config, configService.GetConfig<LetterQuestSharedConfig>());
            LetterData = new LetterData(config, WordData);
            // Every run start and restart zeroes the per-game letter count and the letter timer,
            // so a letter is available as soon as a run begins.
            gameStart.AddListener(LetterData.Refresh);
            gameRestart.AddListener(LetterData.Refresh);
            fullscreenAdsModel.OnAdComplete.AddListener(OnAdComplete);
            CoroutineManager.StartCoroutine(WaitForNextWords());
        }

        public bool TryGetLetter(out char letter, bool force = false)
        {
            letter = default;
            if (!IsEnabled || !WordData.IsWordActive || WordData.IsClaimAvailable || !LetterData.IsGetAvailable(force))
                return false;

            // The letter comes right after those already collected: with word TREE and TR
            // collected, Index is 2 and the letter is E. Nothing is collected here, so two calls
            // without CollectLetter return the same letter.
            LetterData.Index = WordData.CollectedString.Length;
            letter = WordData.CurrentWord[LetterData.Index];
            // A forced get neither needs nor restarts the between-letters timer. A normal get
            // restarts it at SecondsBetweenLetters.
            if (!force)
                LetterData.TimeUntil = config.LetterInfo.SecondsBetweenLetters;
            return true;
        }

        public void CollectLetter(char letter, bool ignoreGameplayCount = false)
        {
            if (!LetterData.IsCollectionAvailable(letter))
                return;

            WordData.CollectedString += letter;
            lettersCollectedLifetime.Value++;
            // Ad letters pass true here, so they don't use up the LettersPerGame quota.
            if (!ignoreGameplayCount)
                LetterData.LettersCountDuringGameplay++;
            onLetterCollected.Dispatch(letter);
        }

        public void ClaimWord()
        {
            if (WordData.TryClaimWord())
                lettersBonusModel.CollectItem();
        }

        public bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null)
        {
            letterGameObject = null;
            if (!TryGetLetter(out char letter))
                return false;

            // The prefab is loaded from Resources on every call and placed under parent, or at the
            // scene root when parent is null.
            var pickup = Object.Instantiate(Resources.Load<LetterPickup>(LETTER_PREFAB), parent);
            pickup.Setup(letter);
            letterGameObject = pickup.gameObject;
            return true;
        }

        private void OnAdComplete(AdResultData result)
        {
            if (result.result != AdResult.Finished)
                return;

            // Besides the per-word free-letter limit, the forced TryGetLetter still needs an
            // enabled quest and an active, unclaimed word.
            if (result.placement == AdPlacement.FreeLetter && LetterData.IsFreeLetterAvailable && TryGetLetter(out char letter, true))
            {
                LetterData.FreeLettersCount++;
                CollectLetter(letter, true);
                onFreeLetterExecuted.Dispatch();
            }
            else if (result.placement == AdPlacement.SpeedUpWordTimer && WordData.IsTimerBoostEnabled)
            {
                WordData.SkipWordTime();
                onSpeedItUpExecuted.Dispatch();
            }
        }

        /// <summary>
        /// Once a second: starts the next word when no word is active and its timer ran out.
        /// </summary>
        private IEnumerator WaitForNextWords()
        {
            while (true)
            {
                // Polls once a second in real time for as long as the coroutine runs, so a paused
                // timeScale doesn't stall it.
                if (!WordData.IsWordActive && WordData.TimeUntil == 0)
                {
                    WordData.Refresh();
                    // A new word resets the free-letter allowance and refreshes the bonus model
                    // before the signal goes out.
                    LetterData.FreeLettersCount = 0;
                    lettersBonusModel.Refresh();
                    onNextWordAvailable.Dispatch();
                }
                yield return new WaitForSecondsRealtime(1f);
            }
        }
    }
}
