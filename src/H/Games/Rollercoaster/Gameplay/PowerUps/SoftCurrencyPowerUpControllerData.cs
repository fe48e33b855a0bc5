/*
 * Saved flag that makes Init put the multiplier back in use.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [Serializable]
    public class SoftCurrencyPowerUpControllerData : PowerUpControllerData
    {
        public bool ActivateInNextGame;
    }
}
