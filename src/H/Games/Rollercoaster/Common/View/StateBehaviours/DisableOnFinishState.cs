/*
 * Animator state behaviour that deactivates the animated GameObject when the state it is attached
 * to is exited.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.View.StateBehaviours
{
    public class DisableOnFinishState : StateMachineBehaviour
    {
        #region Public API

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.gameObject.SetActive(false);
        }

        #endregion //Public API
    }
}
