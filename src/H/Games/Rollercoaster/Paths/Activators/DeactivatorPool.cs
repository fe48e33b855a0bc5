/*
 * Pool of Deactivators that keeps a pooled object active only while it is handed out.
 */
using H.Games.Rollercoaster.Common.Factories;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    public class DeactivatorPool : BaseItemPool<Deactivator>
    {
        public DeactivatorPool(BaseItemPoolConfig config) : base(config)
        {
        }

        /// <summary>
        /// The base step runs first in each override. Newly pooled and returned items are switched
        /// off, and items being handed out are switched on.
        /// </summary>
        protected override void Init(Deactivator item)
        {
            base.Init(item);

            item.gameObject.SetActive(false);
        }

        protected override void SetUp(Deactivator item)
        {
            base.SetUp(item);

            item.gameObject.SetActive(true);
        }

        protected override void CleanUp(Deactivator item)
        {
            base.CleanUp(item);

            item.gameObject.SetActive(false);
        }
    }
}
