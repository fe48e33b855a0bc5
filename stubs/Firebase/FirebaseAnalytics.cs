// Stand-in for Firebase.Analytics (Firebase SDK): each event is accepted and logged with its parameters.
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public string Name { get; }
        public object Value { get; }

        public Parameter(string name, string value) : this(name, (object)value) {}
        public Parameter(string name, long value) : this(name, (object)value) {}
        public Parameter(string name, double value) : this(name, (object)value) {}

        private Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Only writes to the Unity console; Firebase sends the event.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            UnityEngine.Debug.Log("[Firebase] " + name + " " + string.Join(", ",
                parameters.Where(p => p != null).Select(p => p.Name + "=" + p.Value)));
        }
    }
}
