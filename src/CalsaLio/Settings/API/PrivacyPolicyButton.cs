/*
 * Button type with no members, giving the privacy policy button its own type.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	public class PrivacyPolicyButton : HButton
	{
	}
}
