/*
 * Holds the letter quest's current word, its collected letters, the countdown to the next word and
 * the list of claimed words, all stored under keys starting with KEY_BASE except the timer-boost
 * count. A claim records the word, clears it and starts the next-word countdown, and Refresh then
 * draws a new word and resets letters and boosts. The countdown is stored as an absolute timestamp
 * compared against DateTime.Now, so it keeps running while the game is closed.
 */
using CalsaLio.Config;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
	public class WordData : IWordData
	{
		private const string KEY_BASE = "CalsaLio.Development.Letters.WordData.";

		// Fields
		private readonly StringPP currentWordPP = new StringPP(KEY_BASE + "currentWord");
		private readonly StringPP collectedStringPP = new StringPP(KEY_BASE + "collectedString");
		private readonly LongPP nextWordTimestamp = new LongPP(KEY_BASE + "nextWordTimestamp");
		private readonly StringArrayPP collectedWords = new StringArrayPP(KEY_BASE + "collectedWord", '\n');

		private readonly LetterQuestConfig letterConfig;
		private readonly LetterQuestSharedConfig sharedConfig;
		
		private int wordTimerBoostCount;
		
		// Constructor

		public WordData(LetterQuestConfig letterConfig, LetterQuestSharedConfig sharedConfig)
		{
			this.letterConfig = letterConfig;
			this.sharedConfig = sharedConfig;
			// On first run, when no timestamp has been stored yet, the remaining time is set to
			// the first-word delay.
			if (nextWordTimestamp.Value == 0) TimeUntil = letterConfig.WordInfo.FirstWordTime;
		}
		
		// Accessors

		
		public int  TimeUntil
		{
			get
			{
				var nextWordTimestamp = this.nextWordTimestamp.Value;
				// Remaining time is the stored timestamp minus now, clamped so an expired wait
				// reads 0 rather than a negative number.
				var result = (int)(nextWordTimestamp - System.DateTime.Now.ToTimestamp()); 
				return Mathf.Max(0, result);
			}
			set
			{
				var nextTimeAvailable = System.DateTime.Now.AddSeconds(value);
				nextWordTimestamp.Value = nextTimeAvailable.ToTimestamp();
			}
		}

		public string CurrentWord
		{
			get => currentWordPP.Value;
			set
			{
				// Switching to a different word clears the collected letters first, while setting
				// the same word keeps them.
				if (!value.Equals(currentWordPP.Value)) 
				{
					CollectedString = string.Empty;
				}
				currentWordPP.Value = value;
			}
		}

		public string CollectedString
		{
			get => collectedStringPP.Value;
			set => collectedStringPP.Value = value;
		}
		
		/// <summary>
		/// Example: NextWordTime 600 and TimeUntil 150 give (600 - 150) / 600 = 0.75.
		/// </summary>
		public float LoadingProgress => (float)(letterConfig.WordInfo.NextWordTime - TimeUntil) / letterConfig.WordInfo.NextWordTime;

		public bool IsClaimAvailable => !CollectedString.IsNullOrEmpty() && CollectedString.Length >= CurrentWord.Length;

		public bool IsTimerBoostEnabled => wordTimerBoostCount < letterConfig.WordInfo.WordTimerBoostCountLimit;
		public int TimerBoostCount 
		{ 
			get => wordTimerBoostCount; 
			set => wordTimerBoostCount = value; 
		}
		
		public bool IsWordActive => !CurrentWord.IsNullOrEmpty();

		
		// Methods

		public bool TryClaimWord()
		{
			var result = IsClaimAvailable;
			if (result)
			{
				UpdateCollectedWords(CurrentWord);

				CurrentWord = string.Empty;
				TimeUntil = letterConfig.WordInfo.NextWordTime;
			}
			return result;
		}
		
		public void Refresh()
		{
			var word = sharedConfig.GetRandomWord(collectedWords.Value);
			CurrentWord = word;
			// This is needed when GetRandomWord returns the same word, because the CurrentWord
			// setter clears letters only on a change.
			CollectedString = string.Empty;
			TimerBoostCount = 0;
		}

		public void SkipWordTime()
		{
			if (IsTimerBoostEnabled)
			{
				// Example: NextWordTime 3600 and PercentOfTimeToSkip 25 remove 900 from the
				// remaining time, and the boost counter limits how often this can happen before
				// the next Refresh.
				TimeUntil -= (int)(letterConfig.WordInfo.NextWordTime * letterConfig.WordInfo.PercentOfTimeToSkip / 100.00f);
				TimerBoostCount++;
			}
		}
		
		private void UpdateCollectedWords(string collectedWord)
		{
			// Once the stored list holds WordPool.Length - 1 words (for example, 9 for a pool of
			// 10), the next claim empties the list instead of adding that word.
			if (collectedWords.Value != null && collectedWords.Value.Length >= sharedConfig.WordPool.Length - 1)
			{
				collectedWords.Clear();
			}
			else
			{
				collectedWords.Add(collectedWord);
			}
		}
	}
}
