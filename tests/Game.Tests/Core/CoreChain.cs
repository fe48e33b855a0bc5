using System;
using System.IO;
using System.Linq;
using CalsaLio.Core;
using CalsaLio.Loader;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Game.Tests.Core
{
    /// <summary>
    /// Starts the program from the start's own scene table.
    /// </summary>
    internal static class CoreChain
    {
        public static void Run(string firstScene = SceneName.SPLASH, float seconds = 2f)
        {
            Start.Program.DefineScenes();
            SceneManager.LoadScene(firstScene);
            Engine.Run(seconds);
        }

        /// <summary>
        /// What the action logs.
        /// </summary>
        public static string Log(Action action)
        {
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }

            return log.ToString();
        }

        /// <summary>
        /// What the Core context (the root, with every cross-context binding) gives for T.
        /// </summary>
        public static T Get<T>()
        {
            return HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();
        }

        /// <summary>
        /// The audio sources that played the clip.
        /// </summary>
        public static AudioSource[] Sounds(string clip)
        {
            return Object.FindObjectsOfType<AudioSource>().Where(s => s.clip != null && s.clip.name == clip).ToArray();
        }

        /// <summary>
        /// A new component on an object under the parent, added there so its view finds that context.
        /// </summary>
        public static T AddUnder<T>(Component parent) where T : Component
        {
            var gameObject = new GameObject(typeof(T).Name);
            gameObject.transform.SetParent(parent.transform, false);
            return gameObject.AddComponent<T>();
        }
    }
}
