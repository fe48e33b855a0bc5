/*
 * A 2D collider that starts disabled after Init and is switched on by an activator.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activables
{
    [RequireComponent(typeof(Collider2D))]
    public class ActivableCollider : MonoBehaviour, IActivable
    {
        private Collider2D target;

        private void Awake()
        {
            target = GetComponent<Collider2D>();
        }

        public void Init()
        {
            target.enabled = false;
        }

        /// <summary>
        /// Only the first Activate after Init has any effect. It enables the collider and moves the
        /// object 0.75 units along +z. The position is never reset here, so each Init/Activate
        /// cycle adds another 0.75.
        /// </summary>
        public void Activate()
        {
            if (!target.enabled)
            {
                target.enabled = true;
                target.transform.position += Vector3.forward * 0.75f;
            }
        }
    }
}
