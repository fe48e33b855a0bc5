/*
 * Pool of PassengerView items that keeps idle views switched off. Each passenger returns to the
 * pool through OnDropped when its drop finishes. Views in both items and spawned from the base
 * pool stay subscribed while the pool is enabled and are unsubscribed when it is disabled.
 */
using H.Games.Rollercoaster.Common.Factories;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Passengers
{
    public class PassengersPool : BaseItemPool<PassengerView>
    {
        public PassengersPool(BaseItemPoolConfig config)
            : base(config)
        {
        }

        protected override void Init(PassengerView item)
        {
            base.Init(item);
            item.OnDropped += HandlePassengerDropped;
            // New items start inactive and are subscribed here.
            item.gameObject.SetActive(false);
        }

        protected override void SetUp(PassengerView item)
        {
            // The view is activated before the base setup runs; in CleanUp it is deactivated
            // before the base cleanup.
            item.gameObject.SetActive(true);
            base.SetUp(item);
        }

        protected override void CleanUp(PassengerView item)
        {
            item.gameObject.SetActive(false);
            base.CleanUp(item);
        }

        public override void OnEnable()
        {
            // Reattaches the handler to both idle and active items, matching the removal in
            // OnDisable; it is removed first, so items that Init has just subscribed keep one.
            foreach (var item in items)
            {
                item.OnDropped -= HandlePassengerDropped;
                item.OnDropped += HandlePassengerDropped;
            }

            foreach (var item in spawned)
            {
                item.OnDropped -= HandlePassengerDropped;
                item.OnDropped += HandlePassengerDropped;
            }

            base.OnEnable();
        }

        public override void OnDisable()
        {
            foreach (var item in items)
            {
                // Skips views already destroyed, which Unity's null comparison reports as null.
                if (item != null)
                {
                    item.OnDropped -= HandlePassengerDropped;
                }
            }

            foreach (var item in spawned)
            {
                if (item != null)
                {
                    item.OnDropped -= HandlePassengerDropped;
                }
            }

            base.OnDisable();
        }

        private void HandlePassengerDropped(PassengerView item)
        {
            // A finished drop returns the view to the pool, so it can be fetched again.
            Return(item);
        }
    }
}
