using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
	/// <summary>
	/// The project's signals, with no payload, one or two.
	/// </summary>
	public class HSignal : Signal
	{
	}

	public class HSignal<T> : Signal<T>
	{
	}

	public class HSignal<T1, T2> : Signal<T1, T2>
	{
	}
}
