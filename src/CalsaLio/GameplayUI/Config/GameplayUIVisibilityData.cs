using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    /// <summary>
    /// The states in which one element type is visible.
    /// </summary>
    [Serializable]
    public class GameplayUIVisibilityData
    {
        [SerializeField] private GameplayUIElementType type;
        [SerializeField] private GameplayUIState[] visibleIn;

        public GameplayUIElementType Type => type;
        public bool IsVisibleIn(GameplayUIState state) => Array.IndexOf(visibleIn, state) >= 0;
    }
}
