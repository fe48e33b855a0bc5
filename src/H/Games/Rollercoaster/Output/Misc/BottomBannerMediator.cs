/*
 * Connects the bottom banner view to banner ad signals, purchase signals and the VIP subscription
 * controller. Awake finds the game context and its subscription controller. Start loads the saved
 * purchase record and initialises the view. The panel may show only if ad removal was not bought
 * and no subscription is active. Banner show and hide signals are forwarded to the view. A
 * RemoveAds purchase or restore hides the panel for good and saves the flag, while a refund clears
 * the flag and re-runs initialisation.
 */
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay;
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Strange;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    class BottomBannerMediator : HMediator<BottomBanner>
    {
        [Inject]
        private BannerShowSignal bannerShowSignal;

        [Inject]
        private BannerHideSignal bannerHideSignal;

        [Inject]
        private IBannerAdsModel bannerAdsModel;

        [Inject]
        private OnPurchaseSuccessSignal purchaseSuccessSignal;

        [Inject]
        private OnPurchaseRestoreSignal purchaseRestoreSignal;

        [Inject]
        private OnRefundProductSignal purchaseRefundedSignal;

        private GameContext gameContext;
        private IVipSubscriptionController vipSubscriptionController;

        private BottomBannerData data;

        private void Awake()
        {
            gameContext = FindObjectOfType<GameContext>();
            vipSubscriptionController = gameContext.VipSubscriptionController;
        }

        private void Start()
        {
            data = HApi.Gameplay.GetCustomSave<BottomBannerData>();

            InitView();
        }

        private void InitView()
        {
            // Init reads both the saved flag and the live subscription state, so calling InitView
            // again re-evaluates whether the panel may appear.
            View.Init(!data.purchased && !vipSubscriptionController.IsPurchased);

            // Places the panel at once for a banner that is already on screen when the view is set
            // up.
            if (bannerAdsModel.IsBannerShown)
                View.Show(bannerAdsModel.LastShownBannerHeight);
        }

        public override void OnRegister()
        {
            bannerShowSignal.AddListener(OnBannerShow);
            bannerHideSignal.AddListener(OnBannerHide);

            purchaseSuccessSignal.AddListener(OnPurchaseCompleted);
            purchaseRestoreSignal.AddListener(OnPurchaseCompleted);
            purchaseRefundedSignal.AddListener(OnPurchaseRefunded);
        }

        public override void OnRemove()
        {
            bannerShowSignal.RemoveListener(OnBannerShow);
            bannerHideSignal.RemoveListener(OnBannerHide);

            purchaseSuccessSignal.RemoveListener(OnPurchaseCompleted);
            purchaseRestoreSignal.RemoveListener(OnPurchaseCompleted);
            purchaseRefundedSignal.RemoveListener(OnPurchaseRefunded);
        }

        private void OnBannerShow(AdShowData adShowData, float pxHeight)
        {
            View.Show(pxHeight);
        }

        private void OnBannerHide()
        {
            View.Hide();
        }

        private void OnPurchaseCompleted(IProductInfo info)
        {
            if (info.IdType == ProductIdType.RemoveAds)
            {
                // Saving the flag means the next session's Init starts with canShow false.
                View.HidePermanently();
                data.purchased = true;
                HApi.Gameplay.SetCustomSave(data);
            }
        }

        private void OnPurchaseRefunded(IProductInfo info)
        {
            if (info.IdType == ProductIdType.RemoveAds)
            {
                data.purchased = false;
                HApi.Gameplay.SetCustomSave(data);

                // Re-running initialisation lets the panel show again only if no subscription is
                // active, and repositions it for any banner already on screen.
                InitView();
            }
        }

        private void OnEnable()
        {
            // OnEnable runs after Awake, so the controller found there is already set when these
            // handlers attach.
            vipSubscriptionController.OnSubscriptionActivated += HandleSubscriptionActivated;
            vipSubscriptionController.OnSubscriptionDeactivated += HandleSubscriptionDeactivated;
        }

        private void OnDisable()
        {
            if (vipSubscriptionController != null)
            {
                vipSubscriptionController.OnSubscriptionActivated -= HandleSubscriptionActivated;
                vipSubscriptionController.OnSubscriptionDeactivated -= HandleSubscriptionDeactivated;
            }
        }

        private void HandleSubscriptionActivated()
        {
            // Hide deactivates the panel only when canShow is false or the config hides it with
            // the banner; otherwise it stays visible.
            View.Hide();
        }

        private void HandleSubscriptionDeactivated()
        {
            // Deactivation re-runs initialisation, which rechecks the subscription and the saved
            // purchase flag.
            InitView();
        }
    }
}
