// Stand-in for UnityEngine.UI.Selectable (Unity UI): a plain holder of interactable and colours; parent CanvasGroups can turn
// interaction off.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; }

        public bool IsActive() => isActiveAndEnabled;

        /// <summary>Whether a tap reaches it, as the EventSystem lets one through: it is active and interactable, and no
        /// enabled CanvasGroup on the object or its parents has interactable off.</summary>
        internal bool TakesTap()
        {
            if (!IsActive() || !interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.interactable) return false;
            }
            return true;
        }
    }
}
