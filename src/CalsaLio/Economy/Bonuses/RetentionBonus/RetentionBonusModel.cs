using System.Collections;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Gives the configured gifts in turn: each becomes ready after its wait (counted on the app's
    /// clock and kept in prefs between starts), is collected once, then the next one's wait
    /// starts. Item gifts already unlocked are skipped.
    /// </summary>
    [UsedImplicitly]
    public class RetentionBonusModel : IRetentionBonusModel
    {
        [Inject] private IConfigService configService;
        [Inject] private IEconomyModel economy;
        [Inject] private IEconomyStatistics economyStatistics;
        [Inject] private RetentionBonusCollectedSignal onCollected;
        [Inject] public RetentionBonusTimerUpdateSignal OnTimerUpdate { get; private set; }
        [Inject] public RetentionBonusChangedSignal OnChangeBonus { get; private set; }

        private readonly IntPP bonusIndex = new IntPP("CalsaLio.RetentionBonus.Index", 0);
        /// <summary>
        /// -1 until the first wait starts.
        /// </summary>
        private readonly IntPP secondsLeft = new IntPP("CalsaLio.RetentionBonus.SecondsLeft", -1);

        private RetentionBonusConfig config;
        private IBonusData current;
        private int currentIndex;
        private float readyTime;

        public int SecondsToCollect => Mathf.CeilToInt(readyTime - Time.unscaledTime);

        public void Init()
        {
            config = configService.GetConfig<RetentionBonusConfig>();
            readyTime = Time.unscaledTime + secondsLeft;
            Refresh(true);
            CoroutineManager.StartCoroutine(CountDown());
        }

        public IBonusData GetBonusData() => current;

        public void CollectItem()
        {
            if (current == null || SecondsToCollect > 0)
            {
                return;
            }

            var collected = current;
            collected.CollectingStrategy.Collect(collected, economy);
            economyStatistics.RetentionBonusesClaimed++;
            bonusIndex.Value = currentIndex + 1;
            Refresh();
            onCollected.Dispatch(collected);
        }

        public bool IsItemInBonus(CustomizationID id)
        {
            return config != null && config.bonuses.Exists(b => b.IsItem && b.item.Equals(id));
        }

        /// <summary>
        /// Picks the first gift from the saved position on that is not an unlocked item.
        /// </summary>
        public void Refresh(bool keepProgress = false)
        {
            current = null;
            var count = config == null ? 0 : config.bonuses.Count;
            for (var i = 0; i < count && current == null; i++)
            {
                currentIndex = (bonusIndex + i) % count;
                current = config.bonuses[currentIndex].GetBonusData(economy);
            }

            if (!keepProgress || secondsLeft < 0)
            {
                secondsLeft.Value = current == null ? 0 : current.SecondsToClaim;
                readyTime = Time.unscaledTime + secondsLeft;
            }

            OnChangeBonus.Dispatch(current);
        }

        /// <summary>
        /// Once a second while waiting: saves the seconds left and reports them.
        /// </summary>
        private IEnumerator CountDown()
        {
            while (true)
            {
                yield return new WaitForSecondsRealtime(1f);
                if (secondsLeft > 0)
                {
                    secondsLeft.Value = Mathf.Max(0, SecondsToCollect);
                    OnTimerUpdate.Dispatch(secondsLeft);
                }
            }
        }
    }
}
