// Stand-in for UnityEngine.Rect (Unity engine): a screen area; the stand-in keeps no pixels, so the area is not kept.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }
}
