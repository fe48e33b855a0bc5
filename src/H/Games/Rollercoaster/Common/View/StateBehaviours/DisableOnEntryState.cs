/*
 * Animator state behaviour that deactivates the animated GameObject as soon as the state it is
 * attached to is entered.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.View.StateBehaviours
{
    public class DisableOnEntryState : StateMachineBehaviour
    {
        #region Public API

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.gameObject.SetActive(false);
        }

        #endregion //Public API
    }
}
