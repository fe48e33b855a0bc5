/*
 * Collider-backed marker that raises OnFired, passing itself, when the lead trolley touches it.
 */
using H.Games.Rollercoaster.Utilities;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Triggers
{
    [RequireComponent(typeof(Collider2D))]
    public class Trigger : MonoBehaviour
    {
        public UnityAction<Trigger> OnFired;

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (!other.gameObject.CompareTag(TagsManager.LeadTrolley)) return;
            // Only a collider that is itself a trigger counts, so the lead trolley's solid
            // colliders do not fire it.
            if (!other.isTrigger) return;
            
            OnFired?.Invoke(this);
        }
    }
}
