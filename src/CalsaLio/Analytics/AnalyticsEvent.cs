using System.Collections.Generic;
using System.Linq;

namespace CalsaLio.Analytics
{
	/// <summary>
	/// A named event with its parameters, built fluently. A null string is sent as AnalyticsValue.NULL
	/// and a float as a double, so every service gets a value it can send.
	/// </summary>
	public class AnalyticsEvent
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public string EventName { get; private set; }

		public static AnalyticsEvent Create(string eventName)
		{
			return new AnalyticsEvent { EventName = eventName };
		}

		public AnalyticsEvent Parameter(string key, bool value) => Set(key, value);
		public AnalyticsEvent Parameter(string key, int value) => Set(key, value);
		public AnalyticsEvent Parameter(string key, long value) => Set(key, value);
		public AnalyticsEvent Parameter(string key, float value) => Set(key, (double)value);
		public AnalyticsEvent Parameter(string key, double value) => Set(key, value);
		public AnalyticsEvent Parameter(string key, string value) => Set(key, value ?? AnalyticsValue.NULL);

		/// <summary>
		/// Category slots: st1 the area, st2 the item, st3 the game state.
		/// </summary>
		public AnalyticsEvent ST1(string value) => Parameter("st1", value);
		public AnalyticsEvent ST2(string value) => Parameter("st2", value);
		public AnalyticsEvent ST3(string value) => Parameter("st3", value);
		public AnalyticsEvent Value(int value) => Parameter("value", value);

		private AnalyticsEvent Set(string key, object value)
		{
			parameters[key] = value;
			return this;
		}

		public override string ToString()
		{
			return EventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
		}
	}
}
