/*
 * Trigger zone that calls Activate on its assigned target when the lead trolley enters it.
 */
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Utilities;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    [RequireComponent(typeof(BoxCollider2D))]
    public class BoxActivator : MonoBehaviour, IActivator
    {
        private BoxCollider2D collider;

        public IActivable Target { get; set; }

        /// <summary>
        /// Width and Height are the BoxCollider2D size in local space. They are valid only after
        /// Awake has cached the collider.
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
        /// The other collider must have the lead trolley tag and must itself be a trigger. A tagged
        /// non-trigger collider does nothing here.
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
