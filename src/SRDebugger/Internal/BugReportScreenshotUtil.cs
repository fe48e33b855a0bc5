/*
 * Captures the whole screen as PNG bytes into the static ScreenshotData, replacing any earlier
 * capture; it is a coroutine, so it must run through StartCoroutine.
 */
using System.Collections;
using SRF;
using UnityEngine;

namespace SRDebugger.Internal
{
    using SRF;

    public class BugReportScreenshotUtil
    {
        public static byte[] ScreenshotData;

        public static IEnumerator ScreenshotCaptureCo()
        {
            if (ScreenshotData != null)
            {
                Debug.LogWarning("[SRDebugger] Warning, overriding existing screenshot data.");
            }

            // Wait until end of frame
            yield return new WaitForEndOfFrame();

            // ReadPixels copies from the active render target, which holds the finished frame only
            // after the end-of-frame wait above.
            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();
            ScreenshotData = tex.EncodeToPNG();

            // Only the PNG bytes are kept, so the texture is destroyed to free its memory.
            Object.Destroy(tex);
        }
    }
}
