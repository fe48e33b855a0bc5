/*
 * Title provider that picks a random entry from either the close titles or the normal titles,
 * depending on the flag.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common {
    public class RandomTitleProvider : ITitleProvider {
        private readonly RandomTitleProviderConfig config;

        public RandomTitleProvider(RandomTitleProviderConfig config) {
            this.config = config;
        }

        public string GetTitle(bool close) {
            if (close) {
                // Integer Random.Range excludes its upper bound, so every entry can be picked and
                // the index stays within the array.
                return config.CloseTitles[Random.Range(0, config.CloseTitles.Length)];
            }

            return config.NormalTitles[Random.Range(0, config.NormalTitles.Length)];
        }
    }
}
