/*
 * Circular trigger zone, pooled through DeactivatorPool, that calls Deactivate on its assigned
 * target when the lead trolley enters.
 */
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Utilities;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    [RequireComponent(typeof(CircleCollider2D))]
    public class Deactivator : MonoBehaviour
    {
        public IDeactivable Target;

        private CircleCollider2D circleCollider;

        public float Radius
        {
            get { return circleCollider.radius; }
        }

        private void Awake()
        {
            circleCollider = GetComponent<CircleCollider2D>();
        }

        /// <summary>
        /// Checks only the lead trolley tag. Unlike the box and circle activators, a tagged
        /// non-trigger collider also fires it.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.LeadTrolley))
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
