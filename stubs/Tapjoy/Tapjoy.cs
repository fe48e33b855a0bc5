// Stand-in for the Tapjoy SDK's Unity side: the runtime callbacks base and the bridge the SDK reads the scenes through,
// whose hooks are kept; no native SDK is behind them.
using System;

namespace TapjoyUnity
{
    public abstract class TapjoyRuntimeCallbacks
    {
        public abstract string GetFyberUserId();
    }
}

namespace TapjoyUnity.Internal
{
    public static class ApiBindingAndroid
    {
        public static void Install()
        {
        }
    }

    public static class UnityDependency
    {
        public static Func<int> sceneCount;
        public static Func<UnityCompat.SceneCompat> GetActiveScene;
        public static Func<int, UnityCompat.SceneCompat> GetSceneAt;
        public static Func<object, string> ToJson;

        public static void OnActiveSceneChanged(UnityCompat.SceneCompat oldScene, UnityCompat.SceneCompat newScene) {}
        public static void OnSceneLoaded(UnityCompat.SceneCompat scene, int mode) {}
        public static void OnSceneUnloaded(UnityCompat.SceneCompat scene) {}
    }
}

namespace TapjoyUnity.Internal.UnityCompat
{
    public class SceneCompat
    {
        public SceneCompat(object scene, bool isValid, int buildIndex, string name, string path) {}
    }
}
