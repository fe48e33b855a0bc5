/*
 * Soft-currency power-up behaviour: it builds its controller and credits the player the
 * controller's Multiplier in soft currency for every collected coin pickup.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Gameplay.Currencies;
using CalsaLio.API;

namespace H.Games.Rollercoaster.Gameplay.PowerUps {
    public class SoftCurrencyPowerUpControllerBehaviour :
        PowerUpControllerBehaviour<SoftCurrencyPowerUpController, SoftCurrencyPowerUpData,
            PowerUpAnalyticsEventData> {
        [UnityEngine.SerializeField] private SoftCurrencyAnalyticsEventSender analyticsEventSender;

        protected override SoftCurrencyPowerUpController CreateItem() {
            return new SoftCurrencyPowerUpController(
                analyticsEventSender,
                gameContext.Framework,
                HApi.Utils.GetConfig<GameCustomConfig>()
            );
        }

        /// <summary>
        /// Overrides without calling the base methods, so the base class's game-start and challenge
        /// subscriptions are not made for this power-up.
        /// </summary>
        protected override void OnEnable() {
            gameContext.CurrencyPool.OnSoftCurrencyCollected += ProcessSoftCurrencyCollected;
        }

        protected override void OnDisable() {
            if (gameContext != null) gameContext.CurrencyPool.OnSoftCurrencyCollected -= ProcessSoftCurrencyCollected;
        }

        /// <summary>
        /// The collected currency object is not inspected; each pickup adds the same Multiplier
        /// amount.
        /// </summary>
        private void ProcessSoftCurrencyCollected(SoftCurrencyController currency) {
            HApi.Economy.AddSoftCurrency(Item.Multiplier);
        }
    }
}
