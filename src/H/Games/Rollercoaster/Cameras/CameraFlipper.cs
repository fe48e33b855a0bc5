/*
 * Mirrors a camera's output horizontally, vertically or both by scaling its projection matrix each
 * frame. It inverts triangle culling only while that camera renders.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Cameras
{
    public class CameraFlipper : MonoBehaviour
    {
        public bool FlipHorizontal;
        public bool FlipVertical;
        [SerializeField]
        private Camera camera;

        private void OnPreCull()
        {
            // Resetting first stops the scale from compounding across frames.
            camera.ResetWorldToCameraMatrix();
            camera.ResetProjectionMatrix();
            Vector3 scale = new Vector3(FlipHorizontal ? -1 : 1, FlipVertical ? -1 : 1, 1);
            camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale(scale);
        }
        private void OnPreRender()
        {
            // Mirroring one axis reverses triangle winding, while mirroring both does not, hence
            // the XOR.
            GL.invertCulling = (FlipHorizontal ^ FlipVertical);
        }

        private void OnPostRender()
        {
            GL.invertCulling = false;
        }
    }
}
