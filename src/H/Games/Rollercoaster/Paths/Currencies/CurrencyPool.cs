/*
 * Pools soft-currency objects on top of BaseItemPool, turning each object's GameObject off while
 * pooled and on while in use. The pool handles every item's collected and hidden events: a
 * collection is forwarded through OnSoftCurrencyCollected, and hiding sends the item straight back
 * with Return. OnEnable and OnDisable attach and detach these handlers on both the items and
 * spawned collections. ResetToPosition returns every spawned item lying left of a given x.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Gameplay.Currencies;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    public class CurrencyPool : BaseItemPool<SoftCurrencyController>
    {
        /// <summary>
        /// Raised with the item each time one of the pool's items reports OnCollected. It is null
        /// until someone subscribes, and the invoke is null-safe.
        /// </summary>
        public UnityAction<SoftCurrencyController> OnSoftCurrencyCollected;

        public CurrencyPool(BaseItemPoolConfig config) : base(config)
        {
        }

        protected override void Init(SoftCurrencyController item)
        {
            base.Init(item);

            // A freshly made item starts inactive and already wired to the pool's handlers, so it
            // stays hidden until SetUp activates it.
            item.gameObject.SetActive(false);
            item.OnCollected += ProcessSoftCurrencyCollected;
            item.OnHidden += ProcessSoftCurrencyHidden;
        }

        protected override void SetUp(SoftCurrencyController item)
        {
            // The object is active before base.SetUp runs.
            item.gameObject.SetActive(true);
            base.SetUp(item);
        }

        protected override void CleanUp(SoftCurrencyController item)
        {
            // The object is already inactive when base.CleanUp runs.
            item.gameObject.SetActive(false);
            base.CleanUp(item);
        }

        public override void OnEnable()
        {
            // Removes the pool's handler before adding it again, so re-enabling after OnDisable does
            // not add a second handler. Other subscribers on a delegate are left as they are.
            foreach (var item in items)
            {
                item.OnCollected -= ProcessSoftCurrencyCollected;
                item.OnCollected += ProcessSoftCurrencyCollected;

                item.OnHidden -= ProcessSoftCurrencyHidden;
                item.OnHidden += ProcessSoftCurrencyHidden;
            }

            foreach (var item in spawned)
            {
                item.OnCollected -= ProcessSoftCurrencyCollected;
                item.OnCollected += ProcessSoftCurrencyCollected;

                item.OnHidden -= ProcessSoftCurrencyHidden;
                item.OnHidden += ProcessSoftCurrencyHidden;
            }

            base.OnEnable();
        }

        public override void OnDisable()
        {
            foreach (var item in items)
            {
                // A destroyed Unity object compares equal to null, so destroyed items are skipped
                // here.
                if (item != null)
                {
                    item.OnCollected -= ProcessSoftCurrencyCollected;
                    item.OnHidden -= ProcessSoftCurrencyHidden;
                }
            }

            foreach (var item in spawned)
            {
                if (item != null)
                {
                    item.OnCollected -= ProcessSoftCurrencyCollected;
                    item.OnHidden -= ProcessSoftCurrencyHidden;
                }
            }

            base.OnDisable();
        }

        private void ProcessSoftCurrencyCollected(SoftCurrencyController item)
        {
            OnSoftCurrencyCollected?.Invoke(item);
        }

        private void ProcessSoftCurrencyHidden(SoftCurrencyController item)
        {
            // A hidden item goes back to the pool immediately rather than waiting for the garbage
            // collector's distance check.
            Return(item);
        }

        public void ResetToPosition(Vector3 position)
        {
            // The loop runs backward so that removal of returned items from spawned during the
            // loop cannot skip entries. The comparison is strict: with position.x 50, items at 30,
            // 50 and 70 leave only the one at 30 returned.
            for (var i = spawned.Count - 1; i >= 0; i--)
            {
                var item = spawned[i];
                if (item.transform.position.x < position.x)
                {
                    Return(item);
                }
            }
        }
    }
}
