/*
 * Attaches RemoveAdsSettingsButtonAnalyticsMediator to RemoveAdsSettingsButton through the
 * mediation binder, so that button's analytics are handled by the mediator.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics.Mediators;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Analytics.Commands
{
    public class BindRemoveAdsWindowAnalyticsMediator : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.TryBind<RemoveAdsSettingsButton>()
                .ToMediator<RemoveAdsSettingsButtonAnalyticsMediator>();
        }
    }
}
