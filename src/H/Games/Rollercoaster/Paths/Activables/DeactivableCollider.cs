/*
 * A 2D collider that starts enabled after Init and is switched off by a deactivator.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activables
{
    [RequireComponent(typeof(Collider2D))]
    public class DeactivableCollider : MonoBehaviour, IDeactivable
    {
        private Collider2D target;

        private void Awake()
        {
            target = GetComponent<Collider2D>();
        }

        public void Init()
        {
            target.enabled = true;
        }

        /// <summary>
        /// Disables the collider once; further calls do nothing until Init enables it again.
        /// </summary>
        public void Deactivate()
        {
            if (target.enabled)
            {
                target.enabled = false;
            }
        }
    }
}
