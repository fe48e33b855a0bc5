/*
 * Power-up offer: purchase method, plus the soft-currency price in Amount.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [Serializable]
    public class PowerUpData
    {
        public enum PurchaseTypeEnum
        {
            SoftCurrency,
            RewardedVideo
        }

        public PurchaseTypeEnum PurchaseType;
        public int Amount;
    }
}
