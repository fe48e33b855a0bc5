/*
 * Exposes Unity's global random value, a float between 0 and 1.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Randoms
{
    public class RandomProvider
    {
        public float Value { get { return Random.value; } }
    }
}
