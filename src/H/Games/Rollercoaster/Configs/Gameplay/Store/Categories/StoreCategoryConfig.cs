/*
 * A named list of store items, looked up by id.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Categories
{
    public class StoreCategoryConfig<T> : ScriptableObject where T : StoreItemConfig
    {
        public string Name;

        [SerializeField]
        private List<T> items;

        [SerializeField]
        private string invalidItemError = "Cannot find item '{0}' in category '{1}'.";

        public T GetItem(string id)
        {
            // Find is a linear search returning the first match, so with duplicate ids the earlier
            // item wins. A missing id logs the formatted error, with {0} the id and {1} the
            // category name, and returns null.
            T item = items.Find(x => x.Id == id);

            if (item == null)
            {
                Debug.LogError(string.Format(invalidItemError, id, Name));
            }

            return item;
        }
    }
}
