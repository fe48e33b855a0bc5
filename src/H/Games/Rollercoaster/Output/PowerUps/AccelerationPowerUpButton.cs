/*
 * Runs a power-up button for acceleration whose data and level label follow the acceleration
 * controller's Level. Awake caches that controller from the serialized context and the custom
 * config, and only then runs the base Awake, so any override the base calls from there finds both
 * set. On each state update the data is read again and InitAppearance runs again, which refreshes
 * the level text before the base appearance update.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class AccelerationPowerUpButton : PowerUpButton<AccelerationPowerUpData, AccelerationPowerUpControllerData, AccelerationAnalyticsEventData>
    {
        [SerializeField]
        private GameContext gameContext;
        [SerializeField]
        private TextMeshProUGUI level;
        [SerializeField]
        private string levelFormat = "Lvl {0}";

        private GameCustomConfig customConfig;
        private AccelerationPowerUpController accelerationPowerUpController;

        protected override void Awake()
        {
            accelerationPowerUpController = gameContext.AccelerationPowerUpController;
            customConfig = CalsaLio.API.HApi.Utils.GetConfig<GameCustomConfig>();
            base.Awake();
        }

        protected override void InitAppearance(AccelerationPowerUpData data)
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

        protected override AccelerationPowerUpData GetPowerUpData()
        {
            // Config entries are indexed by the shown level (Level + 1), capped at the last entry.
            // For example, Level 4 with 3 entries gives index min(5, 2) = 2.
            return customConfig.AccelerationPowerUps[Mathf.Min(GetPowerUpLevel(), customConfig.AccelerationPowerUps.Length - 1)];
        }

        private int GetPowerUpLevel()
        {
            // The shown level counts from one, so controller Level 0 reads "Lvl 1" with the
            // default format.
            return accelerationPowerUpController.Level + 1;
        }

        protected override PowerUpController<AccelerationPowerUpData, AccelerationPowerUpControllerData, AccelerationAnalyticsEventData> GetPowerUpController()
        {
            return accelerationPowerUpController;
        }
    }
}
