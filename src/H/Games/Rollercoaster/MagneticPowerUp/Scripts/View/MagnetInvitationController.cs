/*
 * Decides whether the magnet invitation may appear, and forwards Show to whoever listens on
 * OnShown.
 */
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    public class MagnetInvitationController : IInvitationController {

        private readonly MagnetPowerUpController magnetPowerUpController;

        public MagnetInvitationController(MagnetPowerUpController magnetPowerUpController) {
            this.magnetPowerUpController = magnetPowerUpController;
        }

        public UnityAction OnShown { get; set; }

        /// <summary>
        /// gamesPlayed is not used; the decision rests on saved magnet state. The invitation shows
        /// on the game where the trial begins or once after the trial ends, and never after a
        /// purchase.
        /// </summary>
        public bool CanShow(int gamesPlayed) {
            if (!magnetPowerUpController.IsEnabled) {
                return false;
            }
            if (magnetPowerUpController.IsPurchased) {
                return false;
            }
            return magnetPowerUpController.IsFirstTrial || magnetPowerUpController.CanShowPurchaseBanner;
        }

        public void Show() {
            OnShown?.Invoke();
        }
    }
}
