/*
 * Offers to save passengers in return for watching a rewarded ad. SavePassengers shows the ad if
 * one is ready, and OnPassengersSaved fires only when the ad succeeds. SavePassengersRatio exposes
 * the configured fraction.
 */
using H.Games.Rollercoaster.Configs;
using UnityEngine;
using UnityEngine.Events;
using HApi = CalsaLio.API.HApi;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class SavePassengersController 
    {
        private readonly GameCustomConfig config;

        public UnityAction OnPassengersSaved;

        public SavePassengersController(GameCustomConfig config)
        {
            this.config = config;
        }

        public float SavePassengersRatio
        {
            get { return this.config.SavePassengersRatio; }
        }

        /// <summary>
        /// If no ad is ready, nothing happens and no event fires.
        /// </summary>
        public void SavePassengers()
        {
            if (HApi.Utils.IsCustomRewardAdReady())
            {
                HApi.Utils.ShowCustomRewardAd(this.HandleRewardAdCompleted);      
            }
        }

        /// <summary>
        /// A failed or skipped ad fires nothing.
        /// </summary>
        private void HandleRewardAdCompleted(bool success)
        {
            if (success)
            {
                this.OnPassengersSaved?.Invoke();
            }
        }
    }
}
