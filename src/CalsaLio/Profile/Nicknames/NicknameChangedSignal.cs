/*
 * Signal with a string payload. It carries the validated nickname each time one is stored.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Nicknames
{
	public class NicknameChangedSignal : HSignal<string>
	{
	}
}
