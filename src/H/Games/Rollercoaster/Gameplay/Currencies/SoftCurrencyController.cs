/*
 * Pickup behaviour for one currency item. When a lead-trolley trigger collider enters, it disables
 * its own collider so it can't be collected again, plays the Collect animation and raises
 * OnCollected. Enabling the object again turns the collider back on so it can be reused.
 */
using H.Games.Rollercoaster.Utilities;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Collider2D))]
    public class SoftCurrencyController : MonoBehaviour
    {
        public UnityAction<SoftCurrencyController> OnCollected;
        public UnityAction<SoftCurrencyController> OnHidden;

        private Animator animator;
        private Collider2D myCollider;

        private void Awake()
        {
            animator = GetComponent<Animator>();
            myCollider = GetComponent<Collider2D>();
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Only a trigger collider with the lead trolley tag counts, so the trolley's solid
            // colliders do not collect the item.
            if (other.isTrigger && other.CompareTag(TagsManager.LeadTrolley))
            {
                Collect();
            }
        }

        private void OnEnable()
        {
            myCollider.enabled = true;
        }

        private void Collect()
        {
            myCollider.enabled = false;
            animator.SetTrigger("Collect");
            OnCollected?.Invoke(this);
        }

        [UsedImplicitly]
        public void Hide()
        {
            OnHidden?.Invoke(this);
        }
    }
}
