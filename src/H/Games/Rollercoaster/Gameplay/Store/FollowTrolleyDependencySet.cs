/*
 * Trolley dependency set that adds one sprite renderer, Join.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Store
{
    [Serializable]
    public class FollowTrolleyDependencySet : TrolleyDependencySet
    {
        public SpriteRenderer Join;
    }
}
