// Stand-in for UnityEngine.UI.Selectable (Unity UI): a plain holder of interactable and colours.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; }

        public bool IsActive() => isActiveAndEnabled;
    }
}
