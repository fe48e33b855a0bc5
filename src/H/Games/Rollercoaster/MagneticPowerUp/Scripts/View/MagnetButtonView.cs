/*
 * A button that swaps between two sets of child objects for its enabled and disabled look before
 * applying the base button state.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    public class MagnetButtonView : HButton {

        [SerializeField]
        private GameObject[] enabledParts;

        [SerializeField]
        private GameObject[] disabledParts;

        private Color defaultBackgroundColor;
        private Color defaultBorderColor;
        private Sprite defaultIcon;

        /// <summary>
        /// A used value of true means disabled: Refresh(true) shows disabledParts and hides
        /// enabledParts.
        /// </summary>
        public void Refresh(bool used) {
            if (used) {
                DisableButton();
            } else {
                EnableButton();
            }
        }

        public override void EnableButton() {
            UpdateParts(true);
            base.EnableButton();
        }

        public override void DisableButton() {
            UpdateParts(false);
            base.DisableButton();
        }

        private void UpdateParts(bool theEnabled) {
            foreach (var part in enabledParts) {
                part.SetActive(theEnabled);
            }
            foreach (var part in disabledParts) {
                part.SetActive(!theEnabled);
            }
        }
    }
}
