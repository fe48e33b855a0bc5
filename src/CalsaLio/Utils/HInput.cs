using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// One pointer for touch and mouse: the first touch when there is one, else the left mouse
    /// button.
    /// </summary>
    public static class HInput
    {
        /// <summary>
        /// True while the pointer is held.
        /// </summary>
        public static bool IsInputPressed()
        {
            return Input.touchCount > 0 || Input.GetMouseButton(0);
        }

        /// <summary>
        /// True only in the frame the pointer goes down.
        /// </summary>
        public static bool IsInputDown()
        {
            return Input.touchCount > 0 ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
        }

        /// <summary>
        /// Screen position in pixels.
        /// </summary>
        public static Vector3 GetInputPosition()
        {
            return Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
        }
    }
}
