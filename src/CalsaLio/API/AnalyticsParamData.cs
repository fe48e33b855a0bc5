/*
 * Pairs a parameter name with a boxed value and copies it onto an analytics event, choosing the
 * typed Parameter overload by the value's runtime type.
 */
namespace CalsaLio.API
{
	/// <summary>
	/// Holds AnalyticsEvent name and value. Value can be bool / int / float / double / string / long / uint.
	/// </summary>
	public struct AnalyticsParamData
	{
		private readonly string name;
		private readonly object value;

		public AnalyticsParamData(string name, object value)
		{
			this.name = name;
			this.value = value;
		}
		
		/// <summary>
		/// A null value or an unlisted type such as short only logs an error and adds nothing.
		/// </summary>
		public void TryAddToEvent(Analytics.AnalyticsEvent eventData)
		{
			if (value is bool)
			{
				eventData.Parameter(name, (bool) value);
			}
			else if (value is int)
			{
				eventData.Parameter(name, (int) value);
			}
			else if (value is float)
			{
				eventData.Parameter(name, (float) value);
			}
			else if (value is double)
			{
				eventData.Parameter(name, (double) value);
			}
			else if (value is string)
			{
				eventData.Parameter(name, (string) value);
			}
			else if (value is long)
			{
				eventData.Parameter(name, (long) value);
			}
			else if (value is uint)
			{
				// Widens uint to long, so 4294967295 keeps its value.
				eventData.Parameter(name, (long) (uint) value);
			}
			else
			{
				UnityEngine.Debug.LogErrorFormat("[Analytics] Wrong parameter type: {0}", name);
			}
		}
	}
}
