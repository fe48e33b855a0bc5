/*
 * View shown and hidden by driving the Animator's shown bool. OnOpened and OnClosed are raised
 * only when the state actually changes.
 */
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Common.View
{
    public class AnimatorView : ViewBase
    {
        public UnityAction OnOpened;
        public UnityAction OnClosed;
        [SerializeField]
        protected Animator animator;
        private bool shown;

        #region MonoBehaviour messages

        private void Awake()
        {
            // This replaces the serialized reference, so the Animator must sit on this GameObject.
            // The shown flag starts from the controller's current parameter value.
            animator = GetComponent<Animator>();
            shown = animator.GetBool("shown");
        }
        #endregion //MonoBehaviour messages

        #region Public API

        public override void Show()
        {
            // Repeated Show calls do nothing and raise no event; Hide is guarded the same way.
            if (!shown)
            {
                animator.SetBool("shown", true);
                shown = true;

                if (OnOpened != null)
                {
                    OnOpened();
                }
            }
        }

        public override void Hide()
        {
            if (shown)
            {
                shown = false;
                animator.SetBool("shown", false);

                if (OnClosed != null)
                {
                    OnClosed();
                }
            }
        }

        #endregion //Public API
    }
}
