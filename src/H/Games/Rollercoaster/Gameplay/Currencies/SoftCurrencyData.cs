/*
 * Serializable pair of a probability range and positions; the constructor starts both as non-null,
 * so a default instance holds an empty position array.
 */
using System;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    [Serializable]
    public class SoftCurrencyData
    {
        public ExtendedFloatRange Probability;
        public Vector3[] Positions;

        public SoftCurrencyData()
        {
            Probability = new ExtendedFloatRange();
            Positions = new Vector3[0];
        }
    }
}
