/*
 * Visibility component that forwards show and hide requests to the HButton on the same object.
 * Show also raises the OnShow event.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Utils
{
    [RequireComponent(typeof(HButton))]
    public class GameplayUIButtonVisibility : GameplayUIVisibility
    {
        private HButton button;

        /// <summary>
        /// Looks up the HButton once and caches it. RequireComponent ensures one is present.
        /// </summary>
        private HButton Button => button = button != null ? button : GetComponent<HButton>();

        public override void Show()
        {
            Button.Show(0, shouldAnimate: true);
            OnShowCompleted();
        }

        public override void Hide() => Button.Hide(0, shouldAnimate: true);
    }
}
