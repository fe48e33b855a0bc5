// Stand-in for UnityEngine.Joint2D (Unity engine): a plain holder; joins nothing.
namespace UnityEngine
{
    public class Joint2D : Behaviour
    {
    }
}
