/*
 * Counts taps for lifetime statistics with an endless coroutine, started by Init, that polls input
 * once per frame.
 */
namespace CalsaLio.Analytics {
    using System.Collections;
    using CalsaLio.Statistics.API;
    using CalsaLio.Utils;

    public class InputAnalyticsModel {
        [Inject] ILifetimeStatistics lifetimeStatistics;

        /// <summary>
        /// Call this once: each call starts another polling coroutine, so every tap would be
        /// counted again.
        /// </summary>
        public void Init() {
            CoroutineManager.StartCoroutine(OnUpdate());
        }

        private IEnumerator OnUpdate() {
            while (true) {
                if (HInput.IsInputDown()) {
                    lifetimeStatistics.TapsCount++;
                }

                yield return null;
            }
        }
    }
}
