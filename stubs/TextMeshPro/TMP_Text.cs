// Stand-in for TMPro.TMP_Text (TextMeshPro): a plain holder of its text (colour from Graphic).
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
