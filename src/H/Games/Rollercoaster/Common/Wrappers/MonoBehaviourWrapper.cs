/*
 * Base component that holds a serialized item and builds it lazily through CreateItem. Whichever
 * comes first, Awake or the first read of Item, creates it. A value set in the Inspector is kept
 * because creation only happens while the field is null.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Wrappers
{
    public abstract class MonoBehaviourWrapper<TItem> : MonoBehaviour
    {
        [SerializeField]
        private TItem item;
        public TItem Item
        {
            get
            {
                // Reading Item before Awake has run still returns a created item.
                InitItem();
                return item;
            }
        }

        protected virtual void Awake()
        {
            InitItem();
        }

        private void InitItem()
        {
            if (item == null)
                item = CreateItem();
        }

        protected abstract TItem CreateItem();
    }
}
