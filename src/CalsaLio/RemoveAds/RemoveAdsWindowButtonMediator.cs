/*
 * Applies the remove-ads button behaviour to the window's button.
 */
using CalsaLio.Windows;

namespace CalsaLio.RemoveAds
{
	public class RemoveAdsWindowButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsWindowButton>
	{
	}
}
