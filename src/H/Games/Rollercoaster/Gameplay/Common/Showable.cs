/*
 * Fires the Animator trigger "Show" when Show is called. The animator is cached in Awake, so Show
 * must not run before Awake.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    [RequireComponent(typeof(Animator))]
    public class Showable : MonoBehaviour
    {
        private Animator animator;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public void Show()
        {
            animator.SetTrigger("Show");
        }
    }
}
