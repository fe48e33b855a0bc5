/*
 * Button type with no members, giving the about button its own type for binding.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	public class AboutButton : HButton
	{
	}
}
