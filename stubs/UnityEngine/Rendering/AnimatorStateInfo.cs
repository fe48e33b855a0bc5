// Stand-in for UnityEngine.AnimatorStateInfo (Unity engine): the state passed to state behaviours.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
