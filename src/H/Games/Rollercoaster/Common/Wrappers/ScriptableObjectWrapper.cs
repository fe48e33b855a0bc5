/*
 * Base asset that holds a serialized item and lets subclasses fill it in Init. Init runs when the
 * asset is enabled or when Item is first read, but only while the field is still null. An item
 * already serialized in the asset is never rebuilt.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Wrappers
{
    public abstract class ScriptableObjectWrapper<TItem> : ScriptableObject
    {
        [SerializeField]
        protected TItem item;

        public TItem Item
        {
            get
            {
                if (item == null)
                    Init();

                return item;
            }
        }

        private void OnEnable()
        {
            if (item == null)
                Init();
        }

        /// <summary>
        /// Init is expected to assign item. If it leaves item null, every later read of Item calls
        /// Init again.
        /// </summary>
        protected abstract void Init();
    }
}
