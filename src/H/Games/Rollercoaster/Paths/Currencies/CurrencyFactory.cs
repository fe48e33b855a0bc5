/*
 * Hands out soft currency pickups from the CurrencyPool in the GameContext. It also manages the
 * currency probability config over the factory's lifetime: Init on Start and Reset on destruction.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Gameplay.Currencies;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    public class CurrencyFactory : BaseItemFactory<SoftCurrencyController>
    {
        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private CurrencyProbabilityConfig currencyProbabilityConfig;

        protected override IItemPool<SoftCurrencyController> GetItemPool()
        {
            return gameContext.CurrencyPool;
        }

        /// <summary>
        /// Initializes the probability config once, when this factory starts.
        /// </summary>
        private void Start()
        {
            currencyProbabilityConfig.Init();
        }

        /// <summary>
        /// The config is reset before the base teardown runs, which pairs it with the Init done in
        /// Start.
        /// </summary>
        protected override void OnDestroyInternal()
        {
            currencyProbabilityConfig.Reset();

            base.OnDestroyInternal();
        }
    }
}
