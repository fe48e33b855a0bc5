/*
 * Button type with no members, placed in the remove-ads window.
 */
using CalsaLio.Strange;

namespace CalsaLio.RemoveAds
{
	public class RemoveAdsWindowButton : HButton
	{
	}
}
