using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    /// <summary>
    /// Which gameplay UI element shows in which game state, and whether the result window shows
    /// at game end.
    /// </summary>
    public class GameplayUIVisibilityConfig : AbstractConfig
    {
        [SerializeField] private bool showResultWindow = true;
        [SerializeField] private GameplayUIVisibilityData[] items;

        public bool ShowResultWindow => showResultWindow;

        /// <summary>
        /// An element type not listed is never visible.
        /// </summary>
        public bool IsVisible(GameplayUIElementType type, GameplayUIState state)
            => items.Any(item => item.Type == type && item.IsVisibleIn(state));
    }
}
