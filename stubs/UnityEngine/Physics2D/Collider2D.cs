// Stand-in for UnityEngine.Collider2D (Unity engine): a plain holder; the engine sends no trigger or collision messages.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }
}
