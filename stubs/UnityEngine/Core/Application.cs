// Stand-in for UnityEngine.Application and RuntimePlatform (Unity engine): a release build on Android, with plain values.
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        private static string dataPath;

        /// <summary>False: a device build.</summary>
        public static bool isEditor => false;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string identifier => "com.example.game";

        /// <summary>No network here.</summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;

        /// <summary>A folder of this process under the temp folder (so runs at once keep apart) unless the start or a test sets another (stand-in only setter).</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = dataPath ?? Path.Combine(Path.GetTempPath(), "CalsaLioGame-" + System.Environment.ProcessId);
                Directory.CreateDirectory(path);
                return path;
            }
            set { dataPath = value; }
        }

        /// <summary>Stand-in only: set once Quit was called; the start stops stepping frames.</summary>
        public static bool QuitCalled { get; private set; }

        /// <summary>Logs, sets QuitCalled and sends OnApplicationQuit.</summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            QuitCalled = true;
            Engine.SendAll("OnApplicationQuit");
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        internal static void Reset() => QuitCalled = false;
    }
}
