/*
 * Integer range whose GetRandom includes Min but excludes Max: Min 2 and Max 5 yield 2, 3 or 4.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Utilities.MinMax
{
    [Serializable]
    public class MinMaxInt : MinMaxRange<int>
    {
        public MinMaxInt() : base()
        { }	

        public int GetRandom()
        {
            return UnityEngine.Random.Range(Min, Max);
        }
    }
}
