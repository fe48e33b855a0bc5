// Stand-in for UnityEngine.Camera (Unity engine): plain settings (orthographic by default: the game is 2D) plus orthographic screen-to-world math.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera", as in Unity.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; } = 5f;
        public Color backgroundColor { get; set; }
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.Scale(Vector3.one);
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        public void ResetWorldToCameraMatrix()
        {
        }

        /// <summary>Drops a set projection; the stand-in's own is the identity.</summary>
        public void ResetProjectionMatrix() => projectionMatrix = Matrix4x4.Scale(Vector3.one);

        /// <summary>Orthographic: the screen point in pixels, z world units in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize, halfWidth = halfHeight * pixelWidth / pixelHeight;
            var local = new Vector3((position.x / pixelWidth * 2f - 1f) * halfWidth, (position.y / pixelHeight * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
