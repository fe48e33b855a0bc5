/*
 * View shown and hidden by activating or deactivating its GameObject, which also enables or
 * disables its components.
 */
using CalsaLio.API;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Common.View
{
    public class SimpleView : ViewBase
    {

        #region Public API

        public override void Show()
        {
            gameObject.SetActive(true);
        }

        public override void Hide()
        {
            gameObject.SetActive(false);
        }

        #endregion //Public API
    }
}
