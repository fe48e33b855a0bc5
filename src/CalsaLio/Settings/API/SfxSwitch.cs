using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
	/// <summary>
	/// Marker type for the sound effects on/off switch.
	/// </summary>
	public class SfxSwitch : HSwitch
	{
	}
}
