/*
 * Ties the generic power-up button to the average-score controller taken from the serialized game
 * context. Unlike the acceleration and passengers buttons, it shows no level label, and its
 * display data comes straight from the controller instead of a config array.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class AverageScorePowerUpButton : PowerUpButton<PowerUpData, AverageScorePowerUpControllerData, AverageScoreAnalyticsEventData>
    {
        [SerializeField]
        private GameContext gameContext;

        protected override PowerUpData GetPowerUpData()
        {
            return GetPowerUpController().GetPowerUpData();
        }

        protected override PowerUpController<PowerUpData, AverageScorePowerUpControllerData, AverageScoreAnalyticsEventData> GetPowerUpController()
        {
            return gameContext.AverageScorePowerUpController;
        }
    }
}
