using System.Reflection;
using CalsaLio.Core;
using CalsaLio.Loader;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Tests.Economy
{
    /// <summary>
    /// A fresh app started at the start's own Core scene; the models come from the Core context's bindings.
    /// </summary>
    public abstract class CoreAppTests
    {
        protected CoreAppTests()
        {
            Engine.Reset();
            // PurchasesModel keeps its store connection in a static field (it outlives a model); a new app has none.
            typeof(PurchasesModel).GetField("storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// The Core scene maps on its first frame and runs its init commands on the next.
        /// </summary>
        protected static void StartApp()
        {
            Start.Program.DefineScenes();
            SceneManager.LoadScene(SceneName.CORE);
            Engine.Step();
            Engine.Step();
        }

        protected static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();
    }
}
