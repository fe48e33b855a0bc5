/*
 * Keeps this object's Graphic one brightness step, 0.15, brighter than a linked UIColor. It
 * follows each colour change that the UIColor announces.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Utils
{
    [RequireComponent(typeof(Graphic))]
    public class BrighterUIColor : MonoBehaviour
    {
        private const float BRIGHTNESS_AMOUNT = 0.15f;

        [SerializeField] private UIColor uiColor;

        private Graphic targetGraphic;

        private void Awake()
        {
            targetGraphic = GetComponent<Graphic>();
            // Only later changes are received, so the graphic keeps its current colour until the
            // UIColor next changes.
            uiColor.OnChangeColor += OnChangeColor;
        }

        private void OnDestroy()
        {
            // The null check covers a UIColor that is missing or already destroyed, where Unity's
            // overloaded equality reports null.
            if (uiColor != null)
            {
                uiColor.OnChangeColor -= OnChangeColor;
            }
        }

        private void OnChangeColor(Color newColor)
        {
            targetGraphic.color = newColor.ChangeColorBrightness(BRIGHTNESS_AMOUNT);
        }
    }
}
