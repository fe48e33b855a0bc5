// Stand-in for UnityEngine.CanvasGroup (Unity UI): a plain holder of alpha, interactable and blocksRaycasts.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
