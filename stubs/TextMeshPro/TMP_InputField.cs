// Stand-in for TMPro.TMP_InputField (TextMeshPro): a plain holder of its text; tests raise onEndEdit themselves.
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public string text { get; set; } = "";
        public UnityEvent<string> onEndEdit { get; } = new UnityEvent<string>();
    }
}
