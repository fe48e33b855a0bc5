/*
 * Fills a UI Image to match a progress value, caching the Image in Awake so later SetProgress
 * calls can update it.
 */
namespace H.Games.Rollercoaster.Output
{
    using UnityEngine;
    using UnityEngine.UI;

    [RequireComponent(typeof(Image))]
    public class ProgressBar : MonoBehaviour
    {
        private Image image;

        private void Awake()
        {
            this.image = GetComponent<Image>();
        }

        private void Start()
        {
        }

        public void SetProgress(float progress)
        {
            // Clamping keeps the fill within 0 to 1, so 1.4 shows full and -0.2 shows empty.
            this.image.fillAmount = Mathf.Clamp(progress, 0, 1);
        }
    }
}
