/*
 * Obtains letter objects from the gameplay API, moves each onto the collectibles layer and records
 * it, so that Clear can destroy all of them together.
 */
using System.Collections.Generic;
using CalsaLio.API;
using UnityEngine;
using H.Games.Rollercoaster.Utilities;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    public class LettersPool
    {
        public Transform Parent { get; set; }

        private readonly List<GameObject> lettersList;

        public LettersPool()
        {
            lettersList = new List<GameObject>();
        }

        /// <summary>
        /// Returns false and records nothing when the API yields no letter. Parent is passed
        /// through as is, so it should be assigned (as LettersMediator does) before the first call.
        /// </summary>
        public bool TryGetNext(out GameObject letterObject)
        {
            var result = HApi.Gameplay.TryGetLetter(out letterObject, Parent);
            if (result)
            {
                letterObject.layer = LayersManager.Collectibles;
                lettersList.Add(letterObject);
            }

            return result;
        }

        public void Clear()
        {
            // Entries that were already destroyed compare equal to null and are skipped. Destroy
            // completes at the end of the frame, but the list is emptied at once.
            foreach (var letter in lettersList)
            {
                if (letter != null)
                {
                    Object.Destroy(letter);
                }
            }
            lettersList.Clear();
        }
    }
}
