/*
 * Saved base power-up record; Use stores games played in LastGameUsed.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [Serializable]
    public class PowerUpControllerData
    {
        public int LastGameUsed;
    }
}
