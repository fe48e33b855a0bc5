using System.Reflection;
using System.Runtime.CompilerServices;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Utils;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Project statics that outlive Engine.Reset: a quit is final for the app's singletons, PurchasesModel keeps its
    /// store connection (it outlives a model), and PauseManager's events keep the models that listen. Each Reset clears
    /// them, so every test starts a new app.
    /// </summary>
    internal static class TestIsolation
    {
        [ModuleInitializer]
        internal static void Init() => Engine.OnReset += () =>
        {
            typeof(HSingleton<CoroutineManager>).GetField("isQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(PurchasesModel).GetField("storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(PauseManager).GetField("OnPause", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        };
    }
}
