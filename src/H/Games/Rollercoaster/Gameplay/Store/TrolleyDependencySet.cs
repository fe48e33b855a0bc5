/*
 * Serializable group of inspector references for one trolley: its controller, its view object and
 * the player view controller.
 */
using System;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Store
{
    [Serializable]
    public class TrolleyDependencySet
    {
        public TrolleyController TrolleyController;
        public GameObject TrolleyView;
        public PlayerViewController PlayerViewController;
    }
}
