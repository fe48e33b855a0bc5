/*
 * Hands out the configured letter-quest rewards in a ring, with the position saved in prefs so it
 * survives restarts. CollectItem grants the current reward, steps the position, calls Refresh and
 * only then signals. Init must run first to set a current reward.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation
{
    /// <summary>
    /// The word rewards of the config, given in turn; items already unlocked are skipped.
    /// </summary>
    [UsedImplicitly]
    public class LettersBonusModel : ILettersBonusModel
    {
        [Inject] private IConfigService configService;
        [Inject] private IEconomyModel economy;
        [Inject] private OnLettersBonusCollectedSignal onCollected;

        private readonly IntPP rewardIndex = new IntPP("CalsaLio.LetterCollection.rewardIndex", 0);
        private IBonusData current;

        private LetterQuestConfig Config => configService.GetConfig<LetterQuestConfig>();

        public bool IsAnyRewardAvailable => current != null;

        public void Init() => Refresh();

        public IBonusData GetBonusData() => current;

        public Sprite GetCurrentIcon() => current?.GetIcon(economy);

        public void CollectItem()
        {
            if (current == null)
                return;

            // Kept aside because Refresh replaces current before the signal is sent.
            var collected = current;
            collected.CollectingStrategy.Collect(collected, economy);
            rewardIndex.Value++;
            Refresh();
            onCollected.Dispatch(collected);
        }

        public bool IsItemInBonus(CustomizationID id) => Config.Rewards.Exists(r => r.IsItem && r.item.Equals(id));

        /// <summary>
        /// Picks the first reward from the saved position on that is not an unlocked item.
        /// </summary>
        public void Refresh()
        {
            current = null;
            var rewards = Config.Rewards;
            int start = rewardIndex;
            // Stops at the first non-null bonus; with an empty list the loop never runs and
            // current stays null.
            for (var i = 0; i < rewards.Count && current == null; i++)
            {
                // Wraps around: with 5 rewards, a saved index of 5 after collecting the last
                // reward maps back to 0.
                var index = (start + i) % rewards.Count;
                current = rewards[index].GetBonusData(economy);
                // Saved on every try, so it ends on the chosen reward, or on the last one tried if
                // none gave a bonus.
                rewardIndex.Value = index;
            }
        }
    }
}
