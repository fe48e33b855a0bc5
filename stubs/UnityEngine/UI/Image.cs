// Stand-in for UnityEngine.UI.Image (Unity UI): a plain holder of sprite and fill amount.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private float fill = 1f;

        public Sprite sprite { get; set; }

        /// <summary>Kept within 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp(value, 0f, 1f); }
        }
    }
}
