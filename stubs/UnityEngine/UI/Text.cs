// Stand-in for UnityEngine.UI.Text (Unity UI): a plain holder of its text.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
