namespace CalsaLio.Strange
{
	/// <summary>
	/// Dispatched by each context right after its mapBindings, before its views are mediated.
	/// </summary>
	public class HMapContextBindingsSignal : HSignal
	{
	}

	/// <summary>
	/// Dispatched by each context once its views are mediated.
	/// </summary>
	public class HPostContextBindingsSignal : HSignal
	{
	}
}
