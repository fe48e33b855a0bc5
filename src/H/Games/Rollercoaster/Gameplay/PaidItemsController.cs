/*
 * Keeps a saved list of purchase flags for the paid items named in a config, loaded and saved
 * through the framework wrapper. The constructor loads the saved data and then adds an unpurchased
 * entry for each configured product id that has none yet. Saved entries whose ids are no longer
 * configured are kept. UnlockItem and LockItem set the flag and save at once. Locking also raises
 * OnItemLocked after the save, so listeners see the stored state.
 */
using System;
using System.Collections.Generic;
using H.Games.Rollercoaster.Common.Framework;
using CalsaLio.Economy.PaidItems.API;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay
{
    public class PaidItemsController
    {
        public UnityAction<PaidItemData> OnItemLocked;
        
        private readonly IFrameworkWrapper framework;
        private readonly PaidItemsConfig config;
        private readonly PaidItemsData data;
        
        public PaidItemsController(IFrameworkWrapper framework, PaidItemsConfig config)
        {
            this.framework = framework;
            this.config = config;
            
            data = framework.Load<PaidItemsData>();
            // Must run after the load above, because it searches the loaded entries before adding
            // missing ones.
            MergeData();
        }

        public List<PaidItemConfigData> ConfigItems => config.Items;

        private void MergeData()
        {
            foreach (var item in config.Items)
            {
                var localData = GetItem(item.ProductId);
                if (localData == null)
                {
                    var newItem = new PaidItemData { Id = item.ProductId };
                    data.Items.Add(newItem);
                }
            }

            // Saves even when nothing was added, so the stored file always matches the merged
            // list.
            framework.Save(data);
        }

        public void UnlockItem(PaidItemData item)
        {
            item.Purchased = true;
            framework.Save(data);
        }

        public void LockItem(PaidItemData item)
        {
            item.Purchased = false;
            framework.Save(data);
            OnItemLocked?.Invoke(item);
        }
        
        /// <summary>
        /// Linear search that returns the first entry whose Id equals the given id, or null when
        /// none does.
        /// </summary>
        public PaidItemData GetItem(string id)
        {
            foreach (var item in data.Items)
            {
                if (item.Id.Equals(id))
                {
                    return item;
                }
            }

            return null;
        }
    }
    
    [Serializable]
    public class PaidItemsData
    {
        public List<PaidItemData> Items = new List<PaidItemData>();
    }
    
    [Serializable]
    public class PaidItemData
    {
        public string Id;
        public bool Purchased;
    }
}
