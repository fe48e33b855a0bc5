/*
 * Pool of CircleActivators that keeps a pooled object active only while it is handed out.
 */
using H.Games.Rollercoaster.Common.Factories;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    public class ActivatorPool : BaseItemPool<CircleActivator>
    {
        public ActivatorPool(BaseItemPoolConfig config) : base(config)
        {
        }

        /// <summary>
        /// In each override the base step runs first. Newly pooled and returned items are switched
        /// off, and items being handed out are switched on.
        /// </summary>
        protected override void Init(CircleActivator item)
        {
            base.Init(item);

            item.gameObject.SetActive(false);
        }

        protected override void SetUp(CircleActivator item)
        {
            base.SetUp(item);

            item.gameObject.SetActive(true);
        }

        protected override void CleanUp(CircleActivator item)
        {
            base.CleanUp(item);

            item.gameObject.SetActive(false);
        }
    }
}
