using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Config
{
    /// <summary>
    /// The pool of quest words.
    /// </summary>
    [CreateAssetMenu(fileName = "LetterQuestSharedConfig", menuName = "CalsaLio/LetterCollection/LetterQuestSharedConfig")]
    public class LetterQuestSharedConfig : AbstractConfig
    {
        [SerializeField] private string[] wordPool = new string[0];

        public string[] WordPool => wordPool;

        /// <summary>
        /// A random word not in excluded; any word when all are excluded.
        /// </summary>
        public string GetRandomWord(string[] excluded)
        {
            var words = wordPool.Where(w => excluded == null || !excluded.Contains(w)).ToArray();
            if (words.Length == 0)
                words = wordPool;
            return words[Random.Range(0, words.Length)];
        }
    }
}
