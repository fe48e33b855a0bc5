/*
 * Trigger zone that calls Deactivate on its assigned target when the lead trolley enters it.
 */
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Utilities;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    [RequireComponent(typeof(BoxCollider2D))]
    public class BoxDeactivator : MonoBehaviour, IDeactivator
    {
        private BoxCollider2D collider;

        public IDeactivable Target { get; set; }

        /// <summary>
        /// Width and Height return the BoxCollider2D's local-space size and need Awake to have run
        /// first.
        /// </summary>
        public float Width
        {
            get { return collider.size.x; }
        }

        public float Height
        {
            get { return collider.size.y; }
        }

        private void Awake()
        {
            collider = GetComponent<BoxCollider2D>();
        }

        /// <summary>
        /// Fires only for a collider that has the lead trolley tag and is itself a trigger. A
        /// missing target makes the call do nothing.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.LeadTrolley) && other.isTrigger)
            {
                Deactivate();
            }
        }

        private void Deactivate()
        {
            if (Target != null)
            {
                Target.Deactivate();
            }
        }
    }
}
