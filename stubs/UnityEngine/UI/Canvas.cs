// Stand-in for UnityEngine.Canvas (Unity UI): a plain marker component for UI roots.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
    }
}
