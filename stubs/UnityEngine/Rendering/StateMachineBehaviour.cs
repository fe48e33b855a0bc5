// Stand-in for UnityEngine.StateMachineBehaviour (Unity engine): state callbacks; no state machine calls them.
namespace UnityEngine
{
    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
