/*
 * Wraps a ConfigService and serves copies of every config that implements IEconomyItemsConfig in
 * place of the wrapped result. All other configs pass straight through. Init must get the wrapped
 * service before any other call. Init reads the priority config, subscribes to config changes and
 * builds the copies. Each rebuild first reloads the copies, then filters them, so that a
 * customization ID listed in several economy configs is kept only in the one that wins on
 * priority.
 */
namespace CalsaLio.Economy.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Config;
    using JetBrains.Annotations;
    using UnityEngine;

    [UsedImplicitly]
    public class ConfigProxyService : IConfigService
    {
        private ConfigService configService;
        /// <summary>
        /// Keyed by concrete config type, and holding instantiated clones rather than the Resources
        /// assets, so items removed while filtering leave the assets untouched.
        /// </summary>
        private Dictionary<Type, IEconomyItemsConfig> economyConfigs = new Dictionary<Type, IEconomyItemsConfig>();
        /// <summary>
        /// Scratch list for FilterEconomyConfigs, cleared at the end of each pass.
        /// </summary>
        private List<Type> filteredTypes = new List<Type>();
        private ItemTypesPriorityConfig priorityConfig;
        public OnConfigChangeSignal OnChanged
        {
            get => configService.OnChanged;
        }
        
        public void Init(ConfigService configService)
        {
            this.configService = configService;
            
            priorityConfig = GetConfig<ItemTypesPriorityConfig>();
            OnChanged.AddListener(OnConfigsChanged);
            UpdateEconomyConfigs();
        }
        
        public T GetConfig<T>() where T : AbstractConfig
        {
            var config = GetEconomyConfig<T>();
            // A filtered economy copy takes precedence; other types come from the wrapped service.
            return config == null ? configService.GetConfig<T>() : config;
        }

        public T GetConfig<T>(string configID) where T : AbstractConfig
        {
            // The overload that takes an ID skips the economy copies and always asks the wrapped
            // service.
            return configService.GetConfig<T>(configID);
        }

        public void ResetConfigs()
        {
            configService.ResetConfigs();
        }

        private void OnConfigsChanged()
        {
            UpdateEconomyConfigs();
        }
        
        private void UpdateEconomyConfigs()
        {
            ReloadEconomyConfigs();
            FilterEconomyConfigs();
        }
        
        private List<AbstractConfig> LoadEconomyConfigs()
        {
            // With an empty path, LoadAll searches every Resources folder; only configs
            // implementing IEconomyItemsConfig are kept.
            var configs = Resources.LoadAll<AbstractConfig>(string.Empty).Where(x => x is IEconomyItemsConfig);
            return configs.ToList();
        }
        
        private T GetEconomyConfig<T>() where T : AbstractConfig
        {
            economyConfigs.TryGetValue(typeof(T), out var config);
            return config as T;
        }
        
        private void ReloadEconomyConfigs()
        {
            var loadedEconomyConfigs = LoadEconomyConfigs();
            // The first load clones each asset. Later loads copy the fresh asset's JSON into the
            // existing clone with the same ConfigID, so instances already handed out stay current.
            // Types first seen after the first load are not added.
            if(economyConfigs.Count == 0)
            {
                foreach (var config in loadedEconomyConfigs)
                {
                    economyConfigs[config.GetType()] = UnityEngine.Object.Instantiate(config) as IEconomyItemsConfig;
                }
                return;
            }
            
            foreach (var config in economyConfigs)
            {
                var loadedConfig = loadedEconomyConfigs.FirstOrDefault(x => x.ConfigID == config.Value.ConfigID);
                if (loadedConfig != null)
                {
                    config.Value.ApplyJson(UnityEngine.JsonUtility.ToJson(loadedConfig));
                }
            }
        }
        
        private void FilterEconomyConfigs()
        {
            foreach (var sourceConfig in economyConfigs)
            {
                // Each config is compared only with configs not yet visited, so each pair is
                // handled once, e.g. A, B, C gives A-B, A-C, then B-C.
                filteredTypes.Add(sourceConfig.Key);

                foreach (var compareConfig in economyConfigs)
                {
                    if (filteredTypes.Contains(compareConfig.Key))
                    {
                        continue;
                    }

                    CompareAndRemoveInvalidItems(sourceConfig.Value, compareConfig.Value);
                }
            }
            
            filteredTypes.Clear();
        }

        private void CompareAndRemoveInvalidItems(IEconomyItemsConfig firstConfig, IEconomyItemsConfig secondConfig)
        {
            var firstConfigItems = firstConfig.EconomyItems;
            var secondConfigItems = secondConfig.EconomyItems;
            // For every customization ID the two configs share, the config that loses on priority
            // has all its entries with that ID removed.
            for (int i = firstConfigItems.Count - 1; i >= 0; i--)
            {
                var item = firstConfigItems[i];
                for (int j = secondConfigItems.Count - 1; j >= 0; j--)
                {
                    var otherItem = secondConfigItems[j];

                    if (item.CustomizationID.Equals(otherItem.CustomizationID))
                    {
                        if (HasHighestPriority(firstConfig, secondConfig))
                        {
                            secondConfig.RemoveItem(otherItem.CustomizationID);
                        }
                        else
                        {
                            firstConfig.RemoveItem(item.CustomizationID);
                        }
                    }
                }
            }
        }

        private bool HasHighestPriority(IEconomyItemsConfig sourceConfig, IEconomyItemsConfig compareConfig)
        {
            // When either config is disabled, the enabled one wins; if both are disabled, the
            // first config loses its item.
            if (!sourceConfig.IsEnabled || !compareConfig.IsEnabled)
            {
                return sourceConfig.IsEnabled;
            }
            return priorityConfig.HasHighestPriority(sourceConfig.ConfigID, compareConfig.ConfigID);
        }
    }
}
