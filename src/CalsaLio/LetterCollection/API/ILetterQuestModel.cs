/*
 * Declares the letter quest: an enabled flag, word and letter data, and a lifetime letter count.
 * Play moves from getting a letter, through collecting it, to claiming the word.
 */
using CalsaLio.Economy.Bonuses.Api;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILetterQuestModel
    {
        bool IsEnabled { get; }
        IWordData WordData { get; }
        ILetterData LetterData { get; }
        int LettersCollectedLifetime { get; }
        void Init();
        /// <summary>
        /// Follows the Try pattern, returning success and giving the letter through out; force
        /// defaults to false.
        /// </summary>
        bool TryGetLetter(out char letter, bool force = false);
        void CollectLetter(char letter, bool ignoreGameplayCount = false);
        void ClaimWord();
        bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null);
    }
}
