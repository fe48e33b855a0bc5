/*
 * Builds the acceleration power-up controller for the shared power-up behaviour. It passes in the
 * analytics sender set in the inspector, the framework wrapper from the game context, the game's
 * custom config and the AccelerationPowerUpControllerData loaded from the custom save through
 * HApi.
 */
using H.Games.Rollercoaster.Common.Accelerations;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Configs;
using CalsaLio.API;

namespace H.Games.Rollercoaster.Gameplay.PowerUps {
    public class AccelerationPowerUpControllerBehaviour :
        PowerUpControllerBehaviour<AccelerationPowerUpController, AccelerationPowerUpData,
            AccelerationAnalyticsEventData> {
        [UnityEngine.SerializeField] private AccelerationAnalyticsEventSender analyticsEventSender;

        protected override AccelerationPowerUpController CreateItem() {
            GameCustomConfig gameCustomConfig = HApi.Utils.GetConfig<GameCustomConfig>();
            // The custom save is read once, when the item is created, and handed to the controller
            // as it is.
            AccelerationPowerUpControllerData customSave =
                HApi.Gameplay.GetCustomSave<AccelerationPowerUpControllerData>();
            return new AccelerationPowerUpController(
                analyticsEventSender,
                gameContext.Framework,
                gameCustomConfig,
                customSave
            );
        }
    }
}
