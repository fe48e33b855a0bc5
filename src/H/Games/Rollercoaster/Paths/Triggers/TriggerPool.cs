/*
 * Pools Trigger objects and takes fired ones back on its own. Init subscribes the pool to each new
 * item's OnFired and deactivates it, SetUp activates an item and CleanUp deactivates it. When a
 * trigger fires, HandleTriggerFired returns it to the pool and then raises the pool's own OnFired
 * with it. The OnEnable and OnDisable overrides attach and detach that handler on every item held
 * in items and spawned.
 */
using System.Linq;
using H.Games.Rollercoaster.Common.Factories;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Triggers
{
    public class TriggerPool : BaseItemPool<Trigger>
    {
        public UnityAction<Trigger> OnFired;

        public TriggerPool(BaseItemPoolConfig config) : base(config)
        {
        }

        protected override void Init(Trigger item)
        {
            base.Init(item);
            
            item.OnFired += HandleTriggerFired;
            
            item.gameObject.SetActive(false);
        }

        protected override void SetUp(Trigger item)
        {
            base.SetUp(item);
            
            item.gameObject.SetActive(true);
        }

        protected override void CleanUp(Trigger item)
        {
            base.CleanUp(item);
            
            item.gameObject.SetActive(false);
        }

        /// <summary>
        /// Subscribes again after OnDisable; removing first keeps a single handler per trigger.
        /// </summary>
        public override void OnEnable()
        {
            foreach (var item in items.Concat(spawned))
            {
                item.OnFired -= HandleTriggerFired;
                item.OnFired += HandleTriggerFired;
            }

            base.OnEnable();
        }

        public override void OnDisable()
        {
            foreach (var item in items)
            {
                // Unity's overloaded null check also treats destroyed triggers as null, so
                // detaching skips them.
                if(item != null) item.OnFired -= HandleTriggerFired;
            }
            
            foreach (var item in spawned)
            {
                if(item != null) item.OnFired -= HandleTriggerFired;
            }

            base.OnDisable();
        }

        #region CODE
        
        private void HandleTriggerFired(Trigger item)
        {
            // Returning before the event means listeners receive a trigger that is already back in
            // the pool.
            Return(item);
            
            OnFired?.Invoke(item);
        }
        
        public void ResetToPosition(UnityEngine.Vector3 position)
        {
            // Walks backwards so that, if Return removes items from spawned, the items not yet
            // visited keep their indices.
            for (int i = spawned.Count - 1; i >= 0; i--)
            {
                var item = spawned[i];

                // Strict less-than: with position.x 10, triggers at x 4 or 9.9 are returned, while
                // ones at 10 or 12 stay.
                if (item.transform.position.x < position.x)
                {
                    Return(item);
                }
            }
        }
        
        #endregion
    }
}
