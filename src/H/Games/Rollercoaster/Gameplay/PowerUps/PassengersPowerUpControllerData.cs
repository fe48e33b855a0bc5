/*
 * Saves the passenger level that Init restores in the next game.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [Serializable]
    public class PassengersPowerUpControllerData : PowerUpControllerData
    {
        public int NextGameLevel;
    }
}
