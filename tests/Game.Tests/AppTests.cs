using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CalsaLio.Config;
using CalsaLio.Core;
using CalsaLio.GameplayUI;
using CalsaLio.Loader;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// Each test starts on a fresh engine; the program starts from the start's own scene table.
    /// </summary>
    public abstract class AppTests
    {
        protected AppTests()
        {
            Engine.Reset();
        }

        public static void Run(string firstScene = SceneName.SPLASH, float seconds = 2f)
        {
            Start.Program.DefineScenes();
            SceneManager.LoadScene(firstScene);
            Engine.Run(seconds);
        }

        /// <summary>
        /// The Core scene alone: it maps on its first frame and runs its init commands on the next.
        /// </summary>
        public static void RunCore(int frames = 2) => Run(SceneName.CORE, frames / 60f);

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
        public static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

        /// <summary>
        /// The configured product. Receipt validation refuses every purchase here, so tests of what follows a purchase
        /// begin with the signals PurchasesModel dispatches for a validated one, carrying this.
        /// </summary>
        public static ProductInfo Product(string id) => Get<IConfigService>().GetConfig<ProductsConfig>().GetProductInfo(id);

        /// <summary>
        /// The audio sources that played the clip.
        /// </summary>
        public static AudioSource[] Sounds(string clip) =>
            Object.FindObjectsOfType<AudioSource>().Where(s => s.clip != null && s.clip.name == clip).ToArray();

        /// <summary>
        /// A player's tap.
        /// </summary>
        public static void Tap()
        {
            Input.SetMouseButton(0, true);
            Engine.Step();
            Input.SetMouseButton(0, false);
            Engine.Step();
        }

        /// <summary>
        /// Taps the gameplay UI's button of that type.
        /// </summary>
        public static void Click<T>() where T : HButton =>
            Object.FindObjectOfType<GameplayUIContextView>().GetComponentInChildren<T>(true).MyButton.Click();

        /// <summary>
        /// Sends a message the engine would send: it runs no physics.
        /// </summary>
        public static void Send(Component target, string message, object argument) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new[] { argument });
    }
}
