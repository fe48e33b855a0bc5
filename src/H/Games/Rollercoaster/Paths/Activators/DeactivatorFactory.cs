/*
 * Takes its Deactivator items from the DeactivatorPool held in the GameContext.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    public class DeactivatorFactory : BaseItemFactory<Deactivator>
    {
        [SerializeField]
        private GameContext gameContext;

        protected override IItemPool<Deactivator> GetItemPool()
        {
            return gameContext.DeactivatorPool;
        }
    }
}
