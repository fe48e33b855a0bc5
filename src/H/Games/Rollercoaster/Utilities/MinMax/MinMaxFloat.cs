/*
 * Float range whose GetRandom uses Unity's float Range, which can return both Min and Max.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Utilities.MinMax
{
    [Serializable]
    public class MinMaxFloat : MinMaxRange<float>
    {
        public MinMaxFloat() : base()
        { }

        public float GetRandom()
        {
            return UnityEngine.Random.Range(Min, Max);
        }
    }
}
