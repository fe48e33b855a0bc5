using System.Threading.Tasks;
using Firebase.RemoteConfig;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    /// <summary>
    /// Firebase Remote Config: the remote value of a config is its JSON, keyed by its ConfigID.
    /// </summary>
    [UsedImplicitly]
    public class RemoteConfigService : IRemoteConfigService
    {
        public UnityAction OnChanged { get; set; }

        /// <summary>
        /// Raises OnChanged once fetched values were activated.
        /// </summary>
        public void Init()
        {
            FirebaseRemoteConfig.DefaultInstance.FetchAndActivateAsync().ContinueWith(task =>
            {
                if (task.Result)
                {
                    OnChanged?.Invoke();
                }
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Only configs marked remote take a remote value.
        /// </summary>
        public void TryApplyRemote(AbstractConfig config)
        {
            ConfigValue value = FirebaseRemoteConfig.DefaultInstance.GetValue(config.ConfigID);
            if (config.IsRemote && value.Source == ValueSource.RemoteValue)
            {
                config.ApplyJson(value.StringValue);
            }
        }
    }
}
