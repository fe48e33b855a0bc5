using System;
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    /// <summary>
    /// Letter-quest timings (in seconds and percent) and the word rewards, given in turn.
    /// </summary>
    [CreateAssetMenu(fileName = "LetterQuestConfig", menuName = "CalsaLio/LetterCollection/LetterQuestConfig")]
    public class LetterQuestConfig : AbstractConfig
    {
        [SerializeField] private bool isEnabled = true;
        [SerializeField] private WordInfoData wordInfo = new WordInfoData();
        [SerializeField] private LetterInfoData letterInfo = new LetterInfoData();
        [SerializeField] private List<Reward> rewards = new List<Reward>();

        public bool IsEnabled => isEnabled;
        public WordInfoData WordInfo => wordInfo;
        public LetterInfoData LetterInfo => letterInfo;
        public List<Reward> Rewards => rewards;

        [Serializable]
        public class WordInfoData
        {
            public int FirstWordTime = 60;
            public int NextWordTime = 3600;
            public int PercentOfTimeToSkip = 25;
            public int WordTimerBoostCountLimit = 4;
        }

        /// <summary>
        /// How often letters reach the track and how many free letters a word may get.
        /// </summary>
        [Serializable]
        public class LetterInfoData
        {
            public int LettersPerGame = 1;
            public int SecondsBetweenLetters = 10;
            public int FreeLettersPerWord = 1;
        }

        /// <summary>
        /// An item when item names one, otherwise amount coins.
        /// </summary>
        [Serializable]
        public class Reward
        {
            public CustomizationID item;
            public int amount;

            public bool IsItem => item != null && !string.IsNullOrEmpty(item.itemID);
        }
    }
}
