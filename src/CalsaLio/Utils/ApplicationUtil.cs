/*
 * Fixed application facts: Platform always reports Android and IsProduction is always true,
 * whatever device runs the code.
 */
namespace CalsaLio.Utils
{
    public static class ApplicationUtil
    {
        public static UnityEngine.RuntimePlatform Platform
        {
            get { return UnityEngine.RuntimePlatform.Android; }
        }

        public static bool IsProduction
        {
            get { return true; }
        }
    }
}
