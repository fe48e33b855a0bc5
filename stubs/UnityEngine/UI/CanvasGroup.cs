// Stand-in for UnityEngine.CanvasGroup (Unity UI): a plain holder of alpha, interactable and blocksRaycasts, on a UI object
// (RectTransform), as the UI prefabs that hold one are.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
