/*
 * Ranks economy item config IDs, with an earlier position meaning higher priority, and decides
 * which of two configs keeps a shared item. When the serialized list is null or empty, Awake or
 * the first read of Priorities fills it with the ConfigIDs of the economy item configs found in
 * Resources, in the order they load. The setter accepts any list; an empty one is filled again on
 * the next read.
 */
using CalsaLio.Config;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Economy.Proxy
{
    [CreateAssetMenu(fileName = "ItemTypesPriorityConfig", menuName = "CalsaLio/Economy/ItemTypesPriorityConfig")]
    public class ItemTypesPriorityConfig : AbstractConfig
    {
        /// <summary>
        /// Descending sorted economy item types
        /// </summary>
        [SerializeField]
        private List<string> priorities = new List<string>();

        public List<string> Priorities
        {
            get
            {
                if (!IsInitialized())
                {
                    Initialize();
                }

                return priorities;
            }
            set => priorities = value;
        }

        private bool IsInitialized()
        {
            return priorities != null && priorities.Count > 0;
        }

        private void Awake()
        {
            if (!IsInitialized())
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            priorities = GetConfigTypes();
        }

        /// <summary>
        /// With priorities [A, B]: (A, B) is true and (B, A) is false. (A, X) is true with a
        /// warning, (X, A) is false with a warning, and (X, Y) is false with a warning.
        /// </summary>
        public bool HasHighestPriority(string sourceConfigID, string compareConfigID)
        {
            bool sourceInPriorities = Priorities.Contains(sourceConfigID);
            bool compareInPriorities = Priorities.Contains(compareConfigID);
            if (!sourceInPriorities && !compareInPriorities)
            {
                Debug.LogWarningFormat("Configs [{0}] and [{1}] are not included in [ItemTypesPriorityConfig]", sourceConfigID, compareConfigID);
                return false;
            }

            if (sourceInPriorities && compareInPriorities)
            {
                return Priorities.IndexOf(sourceConfigID) < Priorities.IndexOf(compareConfigID);
            }

            Debug.LogWarningFormat("Config [{0}] is not included in [ItemTypesPriorityConfig]", sourceInPriorities ? compareConfigID : sourceConfigID);
            return sourceInPriorities;
        }

        public static List<string> GetConfigTypes()
        {
            var loadedEconomyConfigs =  Resources.LoadAll<AbstractConfig>(string.Empty).Where(x => x is IEconomyItemsConfig);
            return loadedEconomyConfigs.Select(x => x.ConfigID).ToList();
        }
    }
}
