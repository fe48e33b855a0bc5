using CalsaLio.LetterCollection.API;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    /// <summary>
    /// Letter pacing for one game: letters reach the track a set time apart, up to a count per game,
    /// and only the word's next letter can be collected.
    /// </summary>
    public class LetterData : ILetterData
    {
        private readonly LetterQuestConfig config;
        private readonly IWordData wordData;
        private float nextLetterTime;

        public LetterData(LetterQuestConfig config, IWordData wordData)
        {
            this.config = config;
            this.wordData = wordData;
        }

        public bool IsFreeLetterAvailable => FreeLettersCount < config.LetterInfo.FreeLettersPerWord;
        public int FreeLettersCount { get; set; }

        public int TimeUntil
        {
            get => Mathf.Max(0, Mathf.CeilToInt(nextLetterTime - Time.unscaledTime));
            set => nextLetterTime = Time.unscaledTime + value;
        }

        /// <summary>
        /// The word index of the letter last handed out.
        /// </summary>
        public int Index { get; set; }
        public int LettersCountDuringGameplay { get; set; }

        public bool IsGetAvailable(bool force)
            => force || (TimeUntil == 0 && LettersCountDuringGameplay < config.LetterInfo.LettersPerGame);

        public bool IsCollectionAvailable(char letter)
        {
            var collected = wordData.CollectedString.Length;
            return collected < wordData.CurrentWord.Length && wordData.CurrentWord[collected] == letter;
        }

        public void Refresh()
        {
            LettersCountDuringGameplay = 0;
            TimeUntil = 0;
        }
    }
}
