// Stand-in for UnityEngine.Touch and TouchPhase (Unity engine): one finger's state (the stand-in reports no touches).
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0
    }

    public struct Touch
    {
        public TouchPhase phase { get; }
        public Vector2 position { get; }
    }
}
