/*
 * Puts the chromakey color on a camera's background while chromakey is on and restores the
 * camera's own background color when it is off.
 */
using UnityEngine;

namespace CalsaLio.API.Utils.Chromakey 
{
    public class ChromakeyCamera : ChromakeyComponent
    {
        private Camera targetCamera;
        private Color selfColor;

        /// <summary>
        /// Without a Camera it logs and returns before setting isInitialized, so the base class
        /// never subscribes and Switch is never called.
        /// </summary>
        protected override void Init() 
        {
            targetCamera = GetComponent<Camera>();
            if (targetCamera != null)
            {
                selfColor = targetCamera.backgroundColor;
            }
            else
            {
                Debug.LogErrorFormat("Can't find any Camera at {0} game object", name);
                return;
            }
            isInitialized = true;
        }

        protected override void Switch(Color color, bool isEnabled) 
        {
            targetCamera.backgroundColor = isEnabled ? color : selfColor;
        }
    }
}
