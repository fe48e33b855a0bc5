/*
 * Watches the camera's pixel width and raises OnRatioChanged at Start and whenever the width
 * changes, but only for an orthographic camera; otherwise it logs a warning. Only width is
 * compared, so a height change alone raises nothing. Listeners can size the camera from
 * CalculateOrtographicSize.
 */
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output.Misc
{
    [RequireComponent(typeof(Camera))]
    public class ScreenRatioController : MonoBehaviour
    {
        public UnityAction OnRatioChanged;

        private Camera mainCamera;
        private int screenWidth;

        private void Awake()
        {
            mainCamera = GetComponent<Camera>();
        }

        private void Start()
        {
            screenWidth = mainCamera.pixelWidth;
            ChangeRatio();
        }

        private void Update()
        {
            if (screenWidth != mainCamera.pixelWidth)
            {
                screenWidth = mainCamera.pixelWidth;
                ChangeRatio();
            }
        }

        private void ChangeRatio()
        {
            if (mainCamera.orthographic)
            {
                OnRatioChanged?.Invoke();
            }
            else
            {
                Debug.LogWarning("Trying to set orthographic size for non orthographic camera.");
            }
        }

        public float CalculateOrtographicSize(float ratio)
        {
            // Scales the ratio by height over width; ratio 5 on a 1080 by 1920 screen gives 5 ×
            // 1920 / 1080 ≈ 8.89.
            return ratio * mainCamera.pixelHeight / mainCamera.pixelWidth;
        }
    }
}
