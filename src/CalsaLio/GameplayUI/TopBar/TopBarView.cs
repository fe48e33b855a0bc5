/*
 * Top bar root view that can flip its own active state.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.GameplayUI.TopBar
{
    public class TopBarView : View
    {
        /// <summary>
        /// Flips activeSelf, not activeInHierarchy, so the object's own flag is toggled even when a
        /// parent is inactive.
        /// </summary>
        public void ToggleActive() => gameObject.SetActive(!gameObject.activeSelf);
    }
}
