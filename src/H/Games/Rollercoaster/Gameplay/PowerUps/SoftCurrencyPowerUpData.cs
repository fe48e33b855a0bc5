/*
 * Coin multiplier offer; MultiplyValue is coins per pickup.
 */
using System;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [Serializable]
    public class SoftCurrencyPowerUpData : PowerUpData
    {
        public int MultiplyValue;
    }
}
