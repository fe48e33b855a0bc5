using CalsaLio.Config;
using CalsaLio.Core;
using CalsaLio.Loader;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Configs;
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

        /// <summary>
        /// The configured product. Receipt validation refuses every purchase here, so tests of what follows a purchase
        /// begin with the signals PurchasesModel dispatches for a validated one, carrying this.
        /// </summary>
        protected static ProductInfo Product(string id) => Get<IConfigService>().GetConfig<ProductsConfig>().GetProductInfo(id);
    }
}
