/*
 * Remotely tunable game settings, grouped by header: skin switch, continue settings, soft currency
 * probability, difficulty ranges, power-up switches and data, and bottom panel layout. Being a
 * RemoteConfig, it is read through FrameworkWrapper.GetConfig. That call returns this asset only
 * in the editor with ForceLocal set.
 */
using System;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Maths;
using UnityEngine;
using UnityEngine.Serialization;

namespace H.Games.Rollercoaster.Configs
{
    [Serializable]
    [CreateAssetMenu(menuName = "Dorrania/Core/Game Custom Config")]
    public class GameCustomConfig : RemoteConfig
    {
        [Header("Skin Settings")]
        public bool EnableNewSkins;

        [Header("Continue Settings")]
        public float TimeScaleContinueRatio;
        public int NumOfContinueTrolleys;
        [Header("Soft Currency Settings")]
        public float CurrencyProbabilityRatio;
        
        [Header("Game Difficulty")]
        public ExtendedFloatRange TimeScale;
        public ExtendedFloatRange CrashAngleToDamage;
        public ExtendedFloatRange CrashVelocityToDamage;

        [Header("Power Ups")]
        public bool EnableAveragePowerUp;
        public bool EnableSoftCurrencyPowerUp;
        public bool EnableAccelerationPowerUps;
        public bool EnableHumanPowerUps;
        public int PassengerPrice;
        public float SavePassengersRatio;
        public PowerUpData AveragePowerUp;
        public SoftCurrencyPowerUpData SoftCurrencyPowerUp;
        /// <summary>
        /// Acceleration power-ups are an array with one data entry per configured power-up.
        /// </summary>
        public AccelerationPowerUpData[] AccelerationPowerUps;

        [Header("Bottom Panel Settings")]
        public bool showBottomPanelImmediately;
        public bool hideBottomPanelWithBanner;
        public bool adjustBottomPanelHeightToBannerHeight;
        public float bottomPanelDefaultHeight;
        public float bottomPanelMargin;
    }
}
