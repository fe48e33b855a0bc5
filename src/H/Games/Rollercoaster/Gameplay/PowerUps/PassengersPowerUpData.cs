/*
 * Power-up offer that also carries the passenger count it would give.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [Serializable]
    public class PassengersPowerUpData : PowerUpData
    {
        public int PassengersCount;
    }
}
