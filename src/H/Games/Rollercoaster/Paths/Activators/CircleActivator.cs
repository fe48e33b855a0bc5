/*
 * Circular trigger zone, pooled through ActivatorPool, that calls Activate on its assigned target
 * when the lead trolley enters it.
 */
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Utilities;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    [RequireComponent(typeof(CircleCollider2D))]
    public class CircleActivator : MonoBehaviour, IActivator
    {
        private CircleCollider2D collider;

        public IActivable Target { get; set; }

        /// <summary>
        /// Width and Height both return the radius, not the diameter; for example, a radius of 0.5
        /// gives 0.5 for each.
        /// </summary>
        public float Width
        {
            get { return collider.radius; }
        }

        public float Height
        {
            get { return collider.radius; }
        }

        private void Awake()
        {
            collider = GetComponent<CircleCollider2D>();
        }

        /// <summary>
        /// Requires both the lead trolley tag and that the entering collider is a trigger.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.LeadTrolley) && other.isTrigger)
            {
                Activate();  
            }
        }

        private void Activate()
        {
            if (Target != null)
            {
                Target.Activate();
            }
        }
    }
}
