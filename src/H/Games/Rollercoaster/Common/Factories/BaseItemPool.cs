/*
 * Keeps reusable items in two lists: items holds those available and spawned holds those handed
 * out. Init stores the factory and pre-creates StartPoolSize items. FetchNext moves the first
 * available item to spawned, creating a new one when none is left, and Return moves items back.
 * Subclasses can hook Init for each new item, SetUp on each fetch and CleanUp on each return.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Common.Factories
{
    public class BaseItemPool<TItem> : IItemPool<TItem>
    {
        public UnityAction<TItem> OnItemSpawned;
        public UnityAction<TItem> OnItemReturned;
        private readonly BaseItemPoolConfig config;
        protected readonly List<TItem> items;
        protected readonly List<TItem> spawned;
        private IItemFactory<TItem> itemFactory;

        protected BaseItemPool(BaseItemPoolConfig config)
        {
            this.config = config;
            // The start size also sets the list capacity. A negative value throws here, and zero
            // skips pre-filling.
            items = new List<TItem>(config.StartPoolSize);
            spawned = new List<TItem>();
        }

        public List<TItem> Items => items;

        public List<TItem> Spawned => spawned;

        /// <summary>
        /// Must run before FetchNext, because Create relies on the factory stored here.
        /// </summary>
        public void Init(IItemFactory<TItem> newItemFactory)
        {
            itemFactory = newItemFactory;
            
            for (int i = 0; i < config.StartPoolSize; i++)
            {
                items.Add(Create());
            }
        }
        public virtual void OnEnable()
        {
        }

        public virtual void OnDisable()
        {
        }

        /// <summary>
        /// Only empties the two lists; the items themselves are not destroyed.
        /// </summary>
        public void Clean()
        {
            items.Clear();
            spawned.Clear();
        }
        public TItem FetchNext()
        {
            // Available items leave from the front, so a returned item is reused last. When no
            // item is available, the pool grows by one with no upper bound.
            if (items.Count > 0)
            {
                TItem item = items[0];
                items.RemoveAt(0);
                spawned.Add(item);

                SetUp(item);
                return item;
            }
            else
            {
                TItem item = Create();
                spawned.Add(item);

                SetUp(item);
                
                return item;
            }
        }

        private TItem Create()
        {
            TItem newItem = itemFactory.Create();
            Init(newItem);
            return newItem;
        }

        protected virtual void Init(TItem item)
        {
        }

        protected virtual void SetUp(TItem item)
        {
            if (OnItemSpawned != null)
            {
                OnItemSpawned(item);
            }
        }

        public void Return(TItem[] itemsToReturn)
        {
            // Unlike the single-item Return, this overload does not raise OnItemReturned.
            CleanUp(itemsToReturn);
            items.AddRange(itemsToReturn);
            foreach (TItem item in itemsToReturn)
            {
                spawned.Remove(item);
            }
        }

        public void Return(TItem item)
        {
            CleanUp(item);
            items.Add(item);
            spawned.Remove(item);

            if (OnItemReturned != null)
            {
                OnItemReturned(item);
            }
        }

        protected void CleanUp(IEnumerable<TItem> itemsToCleanUp)
        {
            foreach (var item in itemsToCleanUp)
            {
                CleanUp(item);
            }
        }

        protected virtual void CleanUp(TItem item)
        {
        }
    }
}
