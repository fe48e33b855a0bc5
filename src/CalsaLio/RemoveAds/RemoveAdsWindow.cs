/*
 * Window type with no members, used as the remove-ads offer window.
 */
using CalsaLio.Windows;

namespace CalsaLio.RemoveAds
{
	public class RemoveAdsWindow : Window
	{
	}
}
