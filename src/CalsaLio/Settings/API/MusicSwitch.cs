/*
 * Switch type with no members, giving the music switch its own type.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	public class MusicSwitch : HSwitch
	{
	}
}
