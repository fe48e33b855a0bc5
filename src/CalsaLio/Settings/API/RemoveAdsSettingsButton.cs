using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	/// <summary>
	/// Marker type for the remove-ads button in settings.
	/// </summary>
	public class RemoveAdsSettingsButton : HButton
	{
	}
}
