using CalsaLio.Analytics.Mediators;
using CalsaLio.GDPR.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Adds the analytics mediators of the privacy views: terms, privacy policy, ads consent, clear data.
    /// </summary>
    public class BindPrivacyAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.TryBind<PrivacyPolicyButton>().ToMediator<PrivacyPolicyButtonAnalyticsMediator>();
            mediationBinder.TryBind<TermsAndConditionsWindow>().ToMediator<TermsAndConditionsWindowAnalyticsMediator>();
            mediationBinder.TryBind<AdsConsentSwitch>().ToMediator<AdsConsentAnalyticsMediator>();
            mediationBinder.TryBind<ClearDataButton>().ToMediator<ClearDataButtonAnalyticsMediator>();
        }
    }
}
