// Stand-in for UnityEngine.Time (Unity engine): frame times kept by the stand-in frame loop (Engine.Step).
namespace UnityEngine
{
    public static class Time
    {
        internal static float time, levelLoadTime;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>Unscaled time of the frame loop (the stand-in has no clock of its own).</summary>
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - levelLoadTime;
        internal static float fixedDeltaTime = 0.02f;

        internal static void Reset()
        {
            time = levelLoadTime = deltaTime = unscaledDeltaTime = unscaledTime = 0f;
            timeScale = 1f;
        }
    }
}
