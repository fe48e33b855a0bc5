using System.Linq;
using CalsaLio.Features;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>
    /// Serves the configs found in Resources. Once the remote config is fetched, the configs marked
    /// remote take their remote values and OnChanged is dispatched.
    /// </summary>
    [UsedImplicitly]
    public class ConfigService : IConfigService
    {
        [Inject]
        public OnConfigChangeSignal OnChanged { get; private set; }

        [Inject]
        private IRemoteConfigService remoteConfig;

        private AbstractConfig[] configs;
        private string[] localValues;

        /// <summary>
        /// The argument is for a service that wraps this one; this one serves itself.
        /// </summary>
        public void Init(ConfigService configService = null)
        {
            configs = Resources.LoadAll<AbstractConfig>(string.Empty);
            localValues = configs.Select(config => JsonUtility.ToJson(config)).ToArray();

            if (HFeatures.RemoteConfig)
            {
                remoteConfig.OnChanged += ApplyRemote;
                remoteConfig.Init();
            }
        }

        /// <summary>
        /// Null when no config of the type exists.
        /// </summary>
        public T GetConfig<T>() where T : AbstractConfig
        {
            return configs.OfType<T>().FirstOrDefault();
        }

        public T GetConfig<T>(string configID) where T : AbstractConfig
        {
            return configs.OfType<T>().FirstOrDefault(config => config.ConfigID == configID);
        }

        /// <summary>
        /// Back to the local values.
        /// </summary>
        public void ResetConfigs()
        {
            for (int i = 0; i < configs.Length; i++)
            {
                configs[i].ApplyJson(localValues[i]);
            }

            OnChanged.Dispatch();
        }

        private void ApplyRemote()
        {
            foreach (AbstractConfig config in configs)
            {
                remoteConfig.TryApplyRemote(config);
            }

            OnChanged.Dispatch();
        }
    }
}
