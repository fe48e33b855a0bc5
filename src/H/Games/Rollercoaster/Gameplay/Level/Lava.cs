/*
 * Raises OnTrolleyCrashed with the position of any object tagged as the lead trolley that collides
 * with this collider. Only non-trigger contacts reach OnCollisionEnter2D.
 */
using H.Games.Rollercoaster.Utilities;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Level
{
    [RequireComponent(typeof(Collider2D))]
    public class Lava : MonoBehaviour
    {
        public UnityAction<Vector3> OnTrolleyCrashed;

        private void OnCollisionEnter2D(Collision2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.LeadTrolley))
            {
                OnTrolleyCrashed?.Invoke(other.transform.position);
            }
        }
    }
}
