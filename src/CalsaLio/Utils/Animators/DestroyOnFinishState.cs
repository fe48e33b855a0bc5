/*
 * When the animator leaves the state this behaviour is attached to, the animator's whole
 * GameObject is destroyed.
 */
using UnityEngine;

namespace CalsaLio.Utils.Animators {
    public class DestroyOnFinishState : StateMachineBehaviour {

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
            Destroy(animator.gameObject);
        }
    }
}
