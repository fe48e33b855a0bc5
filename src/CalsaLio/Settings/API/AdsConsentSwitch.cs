/*
 * Switch type with no members, giving the ads consent switch its own type.
 */
using CalsaLio.Strange;

namespace  CalsaLio.Settings.API
{
	public class AdsConsentSwitch : HSwitch
	{
	}
}
