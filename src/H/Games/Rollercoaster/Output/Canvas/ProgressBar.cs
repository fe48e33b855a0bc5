/*
 * Drives the fill of the attached Image. SetProgress clamps its input, so 1.3 fills the bar and
 * -0.2 empties it. The fill only shows when the Image is set to a filled type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Canvas
{
    [RequireComponent(typeof(Image))]
    public class ProgressBar : MonoBehaviour
    {
        private Image image;

        private void Awake()
        {
            image = GetComponent<Image>();
        }

        private void Start()
        {
            
        }

        public void SetProgress(float progress)
        {
            image.fillAmount = Mathf.Clamp(progress, 0f, 1f);
        }
    }
}
