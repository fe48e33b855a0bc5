/*
 * Positions a proxy camera target ahead of the tracked body and pushes it further along
 * offsetDirection as the distance controller zooms out. Start places it at the minimum offset.
 * Each physics step then recomputes its position from the body and the current zoom ratio.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Cameras
{
    public class FakeTarget : MonoBehaviour
    {
        [Header("Settings")]
        [SerializeField]
        private Vector3 offsetDirection;
        [SerializeField]
        private FloatRange offsetLength;
        [SerializeField]
        private float basePathY;
        [Header("Dependencies")]
        [SerializeField]
        private Rigidbody2D targetBody;
        [SerializeField]
        private CameraDistanceController cameraDistanceController;

        #region MonoBehaviour messages

        private void Start()
        {
            transform.position = targetBody.transform.position + offsetDirection * offsetLength.Min;
        }

        private void FixedUpdate()
        {
            UpdatePosition();
        }
        #endregion //MonoBehaviour messages

        private void UpdatePosition()
        {
            var pos = targetBody.transform.position;
            // The target's height is halfway between the body and the base path: a body y of 10
            // and a basePathY of 0 give 5.
            pos.y = (targetBody.transform.position.y + basePathY) / 2;
            float ratio = cameraDistanceController.OrtographicSizeRatio;
            transform.position = pos + offsetDirection * offsetLength.Lerp(ratio);
        }
    }
}
