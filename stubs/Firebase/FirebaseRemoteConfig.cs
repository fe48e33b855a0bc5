// Stand-in for Firebase.RemoteConfig (Firebase SDK): nothing is fetched, so every key answers "no remote value" unless a test sets one (SetRemoteValue, stand-in only).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum ValueSource { StaticValue, RemoteValue }

    public struct ConfigValue
    {
        public ValueSource Source { get; internal set; }
        public string StringValue { get; internal set; }
    }

    public sealed class FirebaseRemoteConfig
    {
        private static readonly Dictionary<string, string> remote = new Dictionary<string, string>();

        static FirebaseRemoteConfig()
        {
            UnityEngine.Engine.OnReset += remote.Clear;
        }

        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();

        /// <summary>Completes at once: true when there are remote values.</summary>
        public Task<bool> FetchAndActivateAsync() => Task.FromResult(remote.Count > 0);

        public ConfigValue GetValue(string key) => remote.TryGetValue(key, out string value)
            ? new ConfigValue { Source = ValueSource.RemoteValue, StringValue = value }
            : new ConfigValue { Source = ValueSource.StaticValue, StringValue = "" };

        /// <summary>Stand-in only: the remote value a test gives the key.</summary>
        public static void SetRemoteValue(string key, string value) => remote[key] = value;
    }
}
