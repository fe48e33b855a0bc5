/*
 * Ties the generic power-up button to soft currency: the controller comes from the game context,
 * and the button's data is read back from that same controller, so the context must be assigned in
 * the inspector before Awake.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class SoftCurrencyPowerUpButton : PowerUpButton<SoftCurrencyPowerUpData, SoftCurrencyPowerUpControllerData, PowerUpAnalyticsEventData>
    {
        [SerializeField] private GameContext gameContext;
        protected override SoftCurrencyPowerUpData GetPowerUpData()
        {
            return GetPowerUpController().GetPowerUpData();
        }

        protected override PowerUpController<SoftCurrencyPowerUpData, SoftCurrencyPowerUpControllerData, PowerUpAnalyticsEventData> GetPowerUpController()
        {
            return gameContext.SoftCurrencyPowerUpController;
        }
    }
}
