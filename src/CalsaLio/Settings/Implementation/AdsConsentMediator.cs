using CalsaLio.Ads.API.Models;
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Shows and switches the personalized-ads consent (switch or toggle); a change is saved and
	/// handed to the ads.
	/// </summary>
	public class AdsConsentMediator : HToggleMediator<HToggle>
	{
		[Inject] private IFullscreenAdsModel fullscreenAds;

		public override void OnRegister()
		{
			Setup(PlayerConsents.HasAdsConsent());
			base.OnRegister();
		}

		protected override void OnClick(bool value)
		{
			PlayerConsents.SetAdsConsent(value);
			fullscreenAds.SetConsent(value);
		}
	}
}
