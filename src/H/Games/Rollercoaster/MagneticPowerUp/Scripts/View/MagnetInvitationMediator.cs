/*
 * Shows the magnet panel when the invitation system asks, choosing between trial and expired
 * content.
 */
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using H.Games.Rollercoaster.Output.Challenges;
using H.Games.Rollercoaster.Output.Common;
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    public class MagnetInvitationMediator : BaseInvitationMediator {

        [SerializeField]
        private MagnetPanelView view;

        protected override IInvitationController GetInvitationController() {
            return gameContext.MagnetInvitationController;
        }

        protected override void ShowViews() {
            if (gameContext.MagnetPowerUpController.CanShowPurchaseBanner) {
                // Marked as shown and saved before display, so the expired banner appears only
                // once.
                gameContext.MagnetPowerUpController.ShowPurchaseBanner();
                // The action button is locked when the purchases API reports the product as
                // unavailable.
                var isLocked = !HApi.Purchases.IsProductAvailable(gameContext.MagnetPowerUpController.MagnetPurchaseId);
                view.SetActionButtonLocked(isLocked);
            }
            view.UpdateTrial(gameContext.MagnetPowerUpController.IsTrial);
            view.Show();
        }

        protected override void HideViews() {
            view.Hide();
        }
    }
}
