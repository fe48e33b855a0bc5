// Stand-in for UnityEngine.SpringJoint2D (Unity engine): a plain holder of its distance.
namespace UnityEngine
{
    public class SpringJoint2D : Joint2D
    {
        public float distance { get; set; } = 1f;
    }
}
