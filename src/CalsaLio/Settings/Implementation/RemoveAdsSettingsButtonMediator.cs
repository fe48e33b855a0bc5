using CalsaLio.RemoveAds;
using CalsaLio.Settings.API;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Settings variant with the base behaviour unchanged.
	/// </summary>
	public class RemoveAdsSettingsButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsSettingsButton>
	{
	}
}
