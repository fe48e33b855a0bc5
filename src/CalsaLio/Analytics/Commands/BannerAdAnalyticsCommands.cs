/*
 * Reports each banner action twice. The first is a monetization event with BANNER as ST2, the
 * provider as ST3 and value 1. The second is the shared AdClick or AdImpression event with ad_type
 * set to banner. Both go to every analytics service, and neither command checks whether ads are
 * enabled.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.API;

namespace CalsaLio.Analytics.Commands
{
    public class BannerAdClickAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private AdShowData adShowData;
        
        public override void Execute()
        {
            analytics.LogEvent(Event(AnalyticsCategory.Monetization.Banner.AD_CLICKED)
                .ST1(AnalyticsCategory.MONETIZATION)
                .ST2(AnalyticsCategory.Monetization.BANNER)
                .ST3(adShowData.provider)
                .Value(1)
                , AnalyticsServiceType.Everything);

            // Uses the same event name as interstitial and rewarded clicks, which differ from it
            // only in the ad_type parameter.
            analytics.LogEvent(Event(AnalyticsCategory.Advertisement.AD_CLICK)
                .Parameter(AnalyticsCategory.Advertisement.AD_TYPE, AnalyticsCategory.Advertisement.AdType.BANNER),
                AnalyticsServiceType.Everything
                );
        }
    }

    public class BannerAdShowAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private AdShowData adShowData;
        
        public override void Execute()
        {
            analytics.LogEvent(Event(AnalyticsCategory.Monetization.Banner.AD_DISPLAYED)
                .ST1(AnalyticsCategory.MONETIZATION)
                .ST2(AnalyticsCategory.Monetization.BANNER)
                .ST3(adShowData.provider)
                .Value(1)
                , AnalyticsServiceType.Everything);

            analytics.LogEvent(Event(AnalyticsCategory.Advertisement.AD_IMPRESSION)
                .Parameter(AnalyticsCategory.Advertisement.AD_TYPE, AnalyticsCategory.Advertisement.AdType.BANNER),
                AnalyticsServiceType.Everything
            );
        }
    }
}
