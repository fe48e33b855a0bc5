/*
 * Checks the letter quest on a running app. It covers the word's next letter spawned on the track
 * and collected on contact, and out-of-order letters being refused. It also covers a full word
 * claimed once for its reward, the wait for the next word kept across a launch, and the rewarded
 * ads that give a letter or shorten the wait.
 */
using System.Collections.Generic;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.LetterCollection.Implementation.View;
using H.Games.Rollercoaster.Gameplay.Player;
using MoPub;
using UnityEngine;
using Xunit;

namespace Game.Tests.Features
{
    public class LetterQuestTests : AppTests
    {
        public LetterQuestTests() => Run();

        /// <summary>
        /// Resolved from the Core context each time it is used.
        /// </summary>
        private static ILetterQuestModel Quest => Get<ILetterQuestModel>();

        /// <summary>
        /// The first word's wait runs out.
        /// </summary>
        private static string StartNextWord()
        {
            ((WordData)Quest.WordData).TimeUntil = 0;
            // With the wait set to zero, a little over a second of frames lets the model start the
            // word, whose text the tests then collect.
            Engine.Run(1.1f);
            return Quest.WordData.CurrentWord;
        }

        [Fact]
        public void NextLetterOfTheWordGoesOnTheTrackAndIsCollectedWhenPicked()
        {
            var word = StartNextWord();
            var collected = new List<char>();
            Get<OnLetterCollectedSignal>().AddListener(collected.Add);

            // Only the letter that is next in the word is spawned, so its pickup carries word[0].
            Assert.True(HApi.Gameplay.TryGetLetter(out GameObject letter, null));
            // The engine sends no trigger messages: the test sends the lead trolley's contact.
            Send(letter.GetComponent<LetterPickup>(), "OnTriggerEnter2D", Object.FindObjectOfType<PlayerGroundControllerMediator>().GetComponent<Collider2D>());

            Assert.Equal(word[0], letter.GetComponent<LetterPickup>().Letter);
            Assert.Equal(new[] { word[0] }, collected);
            Assert.Equal(1, Quest.LettersCollectedLifetime);
        }

        [Fact]
        public void LetterThatIsNotNextIsNotCollected()
        {
            var word = StartNextWord();

            // The letter one code point after the first is out of order, so nothing is collected.
            HApi.Gameplay.CollectLetter((char)(word[0] + 1));

            Assert.Equal("", Quest.WordData.CollectedString);
        }

        [Fact]
        public void CompleteWordIsClaimedOnceForItsRewardThenTheNextWaitsForItsTimer()
        {
            var word = StartNextWord();
            var economy = Get<IEconomyModel>();
            var coins = economy.SoftCurrency;
            var rewards = new List<IBonusData>();
            Get<OnLettersBonusCollectedSignal>().AddListener(rewards.Add);

            // Claiming before every letter is collected gives no reward.
            Quest.ClaimWord();
            Assert.Empty(rewards);
            foreach (var letter in word)
                Quest.CollectLetter(letter);
            // A second claim of the same word pays nothing, leaving one reward of 100 coins.
            Quest.ClaimWord();
            Quest.ClaimWord();
            Assert.Single(rewards);
            Assert.Equal(coins + 100, economy.SoftCurrency);

            // After the claim the next word waits for its timer, so two seconds of frames leave it
            // inactive until its wait is zeroed.
            Engine.Run(2);
            Assert.False(Quest.WordData.IsWordActive);
            StartNextWord();
            Assert.True(Quest.WordData.IsWordActive);
        }

        [Fact]
        public void NextWordThatFellDueWhileTheGameWasClosedIsDueAtTheNextLaunch()
        {
            foreach (var letter in StartNextWord())
                Quest.CollectLetter(letter);
            Quest.ClaimWord();
            // The hour's wait runs out while the game is closed.
            ((WordData)Quest.WordData).TimeUntil = 0;

            // Reloading prefs and re-running Init repeat a launch, and the saved zero wait is read
            // back rather than restarted.
            PlayerPrefs.Reload();
            Quest.Init();

            Assert.Equal(0, Quest.WordData.TimeUntil);
        }

        [Fact]
        public void FinishedRewardedAdsGiveAFreeLetterAndSpeedUpTheNextWord()
        {
            var word = StartNextWord();
            var ads = Get<IFullscreenAdsModel>();

            AdNetwork.Fill("FreeLetter");
            // A finished FreeLetter ad collects the first letter of the word.
            ads.TryShowAd(AdPlacement.FreeLetter);
            AdNetwork.Close(AdEnd.Finished);
            Assert.Equal(word.Substring(0, 1), Quest.WordData.CollectedString);

            foreach (var letter in word.Substring(1))
                Quest.CollectLetter(letter);
            Quest.ClaimWord();
            // The speed-up ad is shown after the claim, while the next word's wait is running, so
            // the range allows for up to a second having already ticked off.
            AdNetwork.Fill("SpeedUpWordTimer");
            ads.TryShowAd(AdPlacement.SpeedUpWordTimer);
            AdNetwork.Close(AdEnd.Finished);
            Assert.InRange(Quest.WordData.TimeUntil, 2699, 2700); // 3600 s less 25 %
        }
    }
}
