using System.Reflection;
using CalsaLio.Core;
using CalsaLio.Profile.Avatars;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Strange;
using UnityEngine;

namespace Game.Tests.Economy
{
    /// <summary>
    /// A fresh app: the Core scene's context as the start makes it; the models come from its bindings.
    /// </summary>
    public abstract class CoreAppTests
    {
        protected CoreAppTests()
        {
            Engine.Reset();
            // PurchasesModel keeps its store connection in a static field (it outlives a model); a new app has none.
            typeof(PurchasesModel).GetField("storeController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        protected static void StartApp()
        {
            // The Core scene's avatars, as the start wires them (the profile reads their count).
            Prefabs.Fill(new GameObject("Avatars").AddComponent<AvatarsFactory>());
            new GameObject("Core", typeof(CoreContextView));
            Engine.Step();
        }

        protected static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();
    }
}
