/*
 * Button type with no members, giving the clear data button its own type.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	public class ClearDataButton : HButton
	{
	}
}
