/*
 * Ties the generic power-up button to the passengers controller from the serialized context and
 * adds a level label. Each state update reads the data from the controller again and runs
 * InitAppearance again, so the label shows the current level before the base update runs.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class PassengersPowerUpButton : PowerUpButton<PassengersPowerUpData, PassengersPowerUpControllerData, PassengersAnalyticsEventData>
    {
        [SerializeField]
        private GameContext gameContext;
        [SerializeField]
        private TextMeshProUGUI level;
        [SerializeField]
        private string levelFormat = "Lvl {0}";

        protected override void InitAppearance(PassengersPowerUpData data)
        {
            base.InitAppearance(data);
            level.text = string.Format(levelFormat, GetPowerUpLevel());
        }

        protected override void UpdateAppearance(PowerUpControllerStateEnum state)
        {
            var data = GetPowerUpData();
            InitAppearance(data);
            base.UpdateAppearance(state);
        }

        protected override PassengersPowerUpData GetPowerUpData()
        {
            return GetPowerUpController().GetPowerUpData();
        }

        private int GetPowerUpLevel()
        {
            // Unlike the acceleration button, the controller Level is shown as is, with no +1
            // offset.
            return gameContext.PassengersPowerUpController.Level;
        }

        protected override PowerUpController<PassengersPowerUpData, PassengersPowerUpControllerData, PassengersAnalyticsEventData> GetPowerUpController()
        {
            return gameContext.PassengersPowerUpController;
        }
    }
}
