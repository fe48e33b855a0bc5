using System;
using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus;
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
        [SerializeField] private List<RetentionBonusConfig.Bonus> rewards = new List<RetentionBonusConfig.Bonus>();

        public bool IsEnabled => isEnabled;
        public WordInfoData WordInfo => wordInfo;
        public LetterInfoData LetterInfo => letterInfo;
        public List<RetentionBonusConfig.Bonus> Rewards => rewards;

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
    }
}
