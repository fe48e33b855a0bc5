/*
 * Toggle type with no members, giving the ads consent toggle its own type.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	public class AdsConsentToggle : HToggle
	{
	}
}
