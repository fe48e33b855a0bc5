// Stand-in for UnityEngine.WWW (Unity engine): there is no network, so every request is done at once with an error and no text.
using System;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public WWW(string url)
        {
            error = "No network: " + url;
        }

        public override bool keepWaiting => false;

        public string error { get; }

        public string text => "";

        /// <summary>URL-escapes the text, a space as '+'.</summary>
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");

        public void Dispose() { }
    }
}
