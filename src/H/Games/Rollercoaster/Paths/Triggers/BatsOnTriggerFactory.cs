/*
 * Supplies the base trigger factory with the game context's bats-on trigger pool; all other
 * factory behaviour comes from BaseItemFactory.
 */
using H.Games.Rollercoaster.Common.Factories;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Triggers
{
    public class BatsOnTriggerFactory : BaseItemFactory<Trigger>
    {
        [SerializeField] 
        private H.Games.Rollercoaster.Context.GameContext gameContext = default;
        
        protected override IItemPool<Trigger> GetItemPool()
        {
            return gameContext.BatsOnTriggerPool;
        }
    }
}
