/*
 * Zooms a Cinemachine orthographic camera out as the tracked body speeds up along x. Awake caches
 * the virtual camera and creates the size range. The screen ratio controller fills that range at
 * Start and again on every ratio change through ProcessRatioChanged. Each physics step turns the
 * body's x velocity into a 0..1 ratio, maps it into the size range, and eases the lens size toward
 * the result. OrtographicSizeRatio tells other components where the current size sits in that
 * range.
 */
using Cinemachine;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Output.Misc;
using UnityEngine;

namespace H.Games.Rollercoaster.Cameras
{
    [RequireComponent(typeof(CinemachineVirtualCamera))]
    public class CameraDistanceController : MonoBehaviour
    {
        [Header("Settings")]
        [SerializeField]
        [Tooltip("Calculated from formula:\n ratio = width / height * ortographicSize")]
        private FloatRange cameraSizeRatio;
        [SerializeField]
        private FloatRange targetVelocityXRange;
        [Header("Dependencies")]
        [SerializeField]
        private Rigidbody2D targetBody;
        [SerializeField]
        private ScreenRatioController ratioController;
        private CinemachineVirtualCamera virtualCamera;
        private FloatRange cameraSize;
        [SerializeField]
        private float tweenSpeed = 2.0f;

        #region Public properties

        /// <summary>
        /// Inverse of the mapping in UpdateCameraDistance: with Min 5, Width 5 and a current size
        /// of 7.5 it returns 0.5.
        /// </summary>
        public float OrtographicSizeRatio
        {
            get { return (virtualCamera.m_Lens.OrthographicSize - cameraSize.Min) / cameraSize.Width; }
        }

        #endregion

        #region MonoBehaviour messages

        private void Awake()
        {
            cameraSize = new FloatRange();
            virtualCamera = GetComponent<CinemachineVirtualCamera>();
        }

        private void Start()
        {
            // The size range must be filled before the lens is snapped to its minimum, so the
            // camera starts fully zoomed in.
            ProcessRatioChanged();
            virtualCamera.m_Lens.OrthographicSize = cameraSize.Min;
        }

        private void OnEnable()
        {
            ratioController.OnRatioChanged += ProcessRatioChanged;
        }

        private void OnDisable()
        {
            // Unity's overloaded null check also covers a controller that was destroyed before
            // this component.
            if (ratioController != null)
            {
                ratioController.OnRatioChanged -= ProcessRatioChanged;
            }
        }
        #endregion //MonoBehaviour messages

        private void ProcessRatioChanged()
        {
            cameraSize.Min = ratioController.CalculateOrtographicSize(cameraSizeRatio.Min);
            cameraSize.Max = ratioController.CalculateOrtographicSize(cameraSizeRatio.Max);
        }

        private void FixedUpdate()
        {
            UpdateCameraDistance();
        }

        private void UpdateCameraDistance()
        {
            var velocityXClamped = targetVelocityXRange.Clamp(targetBody.velocity.x);
            // Example: with a velocity range Min of 0, a Width of 20 and a clamped velocity of 5,
            // the ratio is 0.25. Clamping first keeps the ratio inside 0..1.
            var velocityRatio = (velocityXClamped - targetVelocityXRange.Min) / targetVelocityXRange.Width;
            var targetSize = cameraSize.Lerp(velocityRatio);
            // Inside FixedUpdate, Time.deltaTime is the fixed step. With a step of 0.02 and
            // tweenSpeed 2, the size closes 4% of the remaining gap each step.
            virtualCamera.m_Lens.OrthographicSize = Mathf.Lerp(virtualCamera.m_Lens.OrthographicSize, targetSize,
                Time.deltaTime * tweenSpeed);
        }
    }
}
