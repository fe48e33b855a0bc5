/*
 * Takes its CircleActivator items from the ActivatorPool held in the GameContext.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    public class ActivatorFactory : BaseItemFactory<CircleActivator>
    {
        [SerializeField]
        private GameContext gameContext;

        protected override IItemPool<CircleActivator> GetItemPool()
        {
            return gameContext.ActivatorPool;
        }
    }
}
