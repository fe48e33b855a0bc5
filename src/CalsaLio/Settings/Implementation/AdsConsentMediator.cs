using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Shows and switches the personalized-ads consent (switch or toggle).
	/// </summary>
	public class AdsConsentMediator : HToggleMediator<HToggle>
	{
		public override void OnRegister()
		{
			Setup(PlayerConsents.HasAdsConsent());
			base.OnRegister();
		}

		protected override void OnClick(bool value) => PlayerConsents.SetAdsConsent(value);
	}
}
