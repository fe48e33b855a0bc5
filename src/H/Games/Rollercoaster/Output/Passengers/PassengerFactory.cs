/*
 * Hands the shared PassengersPool from the game context to BaseItemFactory as its item pool.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Passengers
{
    public class PassengerFactory : BaseItemFactory<PassengerView>
    {
        [SerializeField]
        private GameContext gameContext;

        protected override IItemPool<PassengerView> GetItemPool()
        {
            return gameContext.PassengersPool;
        }
    }
}
