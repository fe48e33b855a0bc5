/*
 * Watches the camera's pixel width and raises OnRatioChanged once at Start and again whenever the
 * width changes, as long as the camera is orthographic. Listeners can call
 * CalculateOrtographicSize to get a size scaled by the current height-to-width ratio.
 */
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Camera))]
    public class ScreenRatioController : MonoBehaviour
    {
        public UnityAction OnRatioChanged = default;
        
        private Camera mainCamera = default;
        
        private int screenWidth = default;
        
        public ScreenRatioController()
        {
        }
        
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
            // Only width is compared, so a change in height alone raises no event.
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
            // For example, ratio 5 on a 1080 by 1920 screen gives 5 * 1920 / 1080, about 8.89.
            return ratio * mainCamera.pixelHeight / mainCamera.pixelWidth;
        }
    }
}
