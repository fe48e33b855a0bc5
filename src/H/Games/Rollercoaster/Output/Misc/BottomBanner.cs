/*
 * View for a panel at the bottom of the screen that makes room for a banner ad. Init must run
 * before Show or Hide, because it loads the game config and computes the base y: half the panel's
 * height below the anchor, raised by the configured default height. Show can raise the panel by
 * the banner's height plus a margin. canShow gates Show, and HidePermanently clears it until Init
 * runs again.
 */
using H.Games.Rollercoaster.Configs;
using CalsaLio.API;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class BottomBanner : View
    {
        [SerializeField]
        private RectTransform bottomBanner;

        private Vector3 defaultPanelPosition;
        private Vector3 currentPanelPosition;

        private GameCustomConfig config;
        private bool canShow;

        public void Init(bool canShow)
        {
            this.canShow = canShow;

            config = HApi.Utils.GetConfig<GameCustomConfig>();

            defaultPanelPosition = bottomBanner.anchoredPosition;
            defaultPanelPosition.y = -bottomBanner.sizeDelta.y * 0.5f;

            currentPanelPosition = defaultPanelPosition;
            currentPanelPosition.y += config.bottomPanelDefaultHeight;

            bottomBanner.gameObject.SetActive(canShow && config.showBottomPanelImmediately);
            bottomBanner.anchoredPosition = currentPanelPosition;
        }

        public void Show(float pxHeight)
        {
            if (canShow)
            {
                if (config.adjustBottomPanelHeightToBannerHeight)
                {
                    // Converts screen pixels to local units; a 150 px banner with lossyScale.y 1.5
                    // gives 100.
                    float height = pxHeight / transform.lossyScale.y;
                    currentPanelPosition.y = defaultPanelPosition.y + height + config.bottomPanelMargin;
                    bottomBanner.anchoredPosition = currentPanelPosition;
                }

                bottomBanner.gameObject.SetActive(true);
            }
        }

        public void Hide()
        {
            // With canShow true and the hide-with-banner option off, the panel stays visible after
            // the banner hides.
            if (!canShow || config.hideBottomPanelWithBanner)
                bottomBanner.gameObject.SetActive(false);
        }

        public void HidePermanently()
        {
            canShow = false;
            bottomBanner.gameObject.SetActive(false);
        }
    }
}
