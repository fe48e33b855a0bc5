/*
 * MonoBehaviour base that instantiates a template under a parent object and owns an item pool
 * supplied by the subclass. Awake builds the pool and hands it this factory, which lets the pool
 * pre-fill itself. Enable, disable and destroy events are forwarded to the pool.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Factories
{
    public abstract class BaseItemFactory<TItem> : MonoBehaviour, IItemFactory<TItem>
    {
        [SerializeField]
        private GameObject parent;
        [SerializeField]
        private GameObject template;
        private IItemPool<TItem> itemPool;

        #region MonoBehaviour messages

        private void Awake()
        {
            itemPool = GetItemPool();
            itemPool.Init(this);
        }

        private void OnEnable()
        {
            itemPool.OnEnable();
        }

        private void OnDisable()
        {
            itemPool.OnDisable();
        }

        private void OnDestroy()
        {
            OnDestroyInternal();
        }
        #endregion //MonoBehaviour messages

        protected virtual void OnDestroyInternal()
        {
            itemPool.Clean();
        }

        #region IItemFactory

        public TItem Create()
        {
            var go = Instantiate(template, parent.transform);
            // Returns null when the template has no TItem component.
            return go.GetComponent<TItem>();
        }

        #endregion //IItemFactory

        protected abstract IItemPool<TItem> GetItemPool();
    }
}
