/*
 * Shows the cross-promo button only when a show signal has allowed it and the promo service
 * reports its data as ready. Both the service's loaded event and the show signal lead to OnLoaded,
 * which checks both conditions. The hide signal, or a click, slides the button out or hides it and
 * marks the promo as watched.
 */
using DG.Tweening;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View
{
    public class CrossPromoButtonMediator : HButtonMediator<CrossPromoButton>
    {
        [Inject] private ICrossPromo crossPromo;
        [Inject] private HideCrossPromoSignal hideCrossPromoSignal;
        [Inject] private ShowCrossPromoSignal showCrossPromoSignal;

        /// <summary>
        /// Set by the show signal and cleared by the hide signal. It gates every attempt to display
        /// the button.
        /// </summary>
        private bool canShow;

        public override void OnRegister()
        {
            base.OnRegister();

            crossPromo.OnLoaded += OnLoaded;
            hideCrossPromoSignal.AddListener(OnHideSignal);
            showCrossPromoSignal.AddListener(OnShowSignal);
        }

        private void Start()
        {
            // If no show signal has arrived by Start, the button starts hidden.
            if (!canShow)
                View.Hide(0, true);
        }

        private void OnShowSignal()
        {
            canShow = true;
            TryShowPromo();
        }

        private void OnHideSignal()
        {
            canShow = false;
            // DisableView runs only after the slide-out tween completes.
            View.SlideOut(DisableView);
        }

        private void DisableView()
        {
            // The promo is marked watched only when the button was actually visible, so hiding a
            // button that never showed does not count.
            if (View.IsActive())
            {
                View.Hide(0, true);
                crossPromo.SetWatched();
            }
        }

        private void TryShowPromo()
        {
            if (crossPromo.IsReady())
            {
                OnLoaded(crossPromo.GameData);
            }
        }

        private void OnLoaded(CrossPromoGame promoteGame)
        {
            // Load events that arrive before a show signal are ignored. A later show signal
            // retries through TryShowPromo.
            if (!IsViewReady())
            {
                return;
            }

            View.ChangePromotedGame(promoteGame.IconSprite, promoteGame.BundleId);
            // The button is placed off-screen before it is shown, so it never appears at the
            // destination before sliding in.
            View.SetToOrigin();
            View.Show(0, true);
            View.SlideIn();
        }


        private bool IsViewReady() => canShow && crossPromo.IsReady();


        public override void OnRemove()
        {
            base.OnRemove();
            crossPromo.OnLoaded -= OnLoaded;
            hideCrossPromoSignal.RemoveListener(OnHideSignal);
            showCrossPromoSignal.RemoveListener(OnShowSignal);
        }

        protected override void OnClick()
        {
            View.StopShake();

            string url = crossPromo.GameData.PromotedUrl;
            Application.OpenURL(url);
            // A click hides the button at once with no slide-out, and the promo is marked watched.
            DisableView();
        }
    }
}
