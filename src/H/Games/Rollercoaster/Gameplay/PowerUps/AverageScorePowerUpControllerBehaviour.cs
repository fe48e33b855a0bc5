/*
 * Wires the average-score power-up controller to the game state, the analytics sender, the
 * framework wrapper, the shared average-score controller and the custom config. It also rebuilds
 * the track for a fast start whenever the power-up is activated.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Paths;
using CalsaLio.API;

namespace H.Games.Rollercoaster.Gameplay.PowerUps {
    public class AverageScorePowerUpControllerBehaviour :
        PowerUpControllerBehaviour<AverageScorePowerUpController, PowerUpData, AverageScoreAnalyticsEventData> {
        [UnityEngine.SerializeField] private AverageScoreControllerBehaviour averageScoreControllerBehaviour;
        [UnityEngine.SerializeField] private AverageScoreAnalyticsEventSender analyticsEventSender;
        [UnityEngine.SerializeField] private PathController pathController;

        protected override AverageScorePowerUpController CreateItem() {
            return new AverageScorePowerUpController(
                gameContext.GameStateController,
                analyticsEventSender,
                gameContext.Framework,
                averageScoreControllerBehaviour.Item,
                HApi.Utils.GetConfig<GameCustomConfig>()
            );
        }

        protected override void OnEnable() {
            base.OnEnable();
            // Subscribed after base.OnEnable and removed before base.OnDisable, so this handler's
            // lifetime sits inside the base class's subscription window.
            Item.OnActivated += ProcessItemActivated;
        }

        protected override void OnDisable() {
            Item.OnActivated -= ProcessItemActivated;
            base.OnDisable();
        }

        /// <summary>
        /// Runs on every OnActivated, which Use raises after each successful purchase, even when
        /// the power-up stays Active rather than becoming Used.
        /// </summary>
        private void ProcessItemActivated() {
            pathController.RebuildForFastStart();
        }
    }
}
