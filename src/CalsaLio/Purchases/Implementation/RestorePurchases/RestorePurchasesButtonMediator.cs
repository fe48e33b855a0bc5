/*
 * Controls the restore-purchases button. It shows the button only when the purchases feature is on
 * and the platform is iPhone, and hides it otherwise. A click asks the purchases model to restore
 * only while some restorable product is not yet recorded.
 */
using CalsaLio.Features;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.Purchases.Implementation.RestorePurchases
{
    public class RestorePurchasesButtonMediator : HButtonMediator<RestorePurchasesButton>
    {
        [Inject] private IPurchasesModel purchasesModel;
        [Inject] private IRestorablePurchasesStateModel restorablePurchasesStateModel;

        /// <summary>
        /// Visibility is decided once, at registration.
        /// </summary>
        public override void OnRegister() {
            base.OnRegister();
            TryShow();
        }

        protected override void OnClick()
        {
            // Clicks are ignored once every restorable is recorded or none are configured.
            if (restorablePurchasesStateModel.AreAllRestorablesApplied())
            {
                return;
            }

            purchasesModel.RestorePurchases();
        }

        private void TryShow() {
            if (HFeatures.Purchases) {
                if (ApplicationUtil.Platform == UnityEngine.RuntimePlatform.IPhonePlayer) {
                    View.Show(0,true);
                }
                else {
                    View.Hide(false);
                }
            }
            else {
                View.Hide(false);
            }
        }
    }
}
