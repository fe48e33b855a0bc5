/*
 * Spawns a group of triggers on a path part by chance. TrySpawnTriggers draws Random.value and
 * spawns only when it is below the probability evaluated at the part's start x, so a probability
 * of 0 never spawns. SpawnTriggers then fetches one pooled trigger per offset in data.Positions.
 */
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Paths.Parts;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Triggers
{
    public class TriggerProvider
    {
        private readonly TriggerPool triggerPool;

        public TriggerProvider(TriggerPool triggerPool)
        {
            this.triggerPool = triggerPool;
        }

        public void TrySpawnTriggers(ItemGroupSpawnData data, Part part)
        {
            var rand = Random.value;

            if (rand < data.Probability.GetValue(part.Start.x))
            {
                SpawnTriggers(data, part);
            }
        }

        private void SpawnTriggers(ItemGroupSpawnData data, Part part)
        {
            foreach (var position in data.Positions)
            {
                var trigger = triggerPool.FetchNext();
                // Midpoint plus offset: start x 0, y 0 and end x 10, y 2 with offset y 1 give x 5,
                // y 2.
                trigger.transform.position = (part.Start + part.End) / 2 + position;
            }
        }
    }
}
