using System;
using strange.framework.api;

namespace CalsaLio.API
{
    /// <summary>
    /// Static time-proofed part of HAPI.
    /// </summary>
    public static class HApi
    {
        /// <summary>
        /// Gameplay part of HAPI.
        /// </summary>
        public static HGameplay Gameplay { get; private set; }
        /// <summary>
        /// Economy part of HAPI.
        /// </summary>
        public static HEconomy Economy { get; private set; }
        /// <summary>
        /// Utilitary part of HAPI.
        /// </summary>
        public static HUtils Utils { get; private set; }
        /// <summary>
        /// Development part of HAPI.
        /// </summary>
        public static HDevelopment Development { get; private set; }
        /// <summary>
        /// Purchases part of HAPI.
        /// </summary>
        public static HPurchases Purchases { get; private set; }
        
        /// <summary>
        /// Initializes a whole HAPI.
        /// </summary>
        /// <param name="instanceProvider">Strange InstanceProvider (to get an injected instance).</param>
        public static void Init(IInstanceProvider instanceProvider)
        {
            // Old parts are disposed before replacement so they drop their signal listeners. Only
            // parts implementing IDisposable react, and on the first call every part is null and
            // is skipped.
            TryDispose(Gameplay);
            TryDispose(Economy);
            TryDispose(Utils);
            TryDispose(Development);
            TryDispose(Purchases);
            
            Gameplay = new HGameplay(instanceProvider);
            Economy = new HEconomy(instanceProvider);
            Utils = new HUtils(instanceProvider);
            Development = new HDevelopment(instanceProvider);
            Purchases = new HPurchases(instanceProvider);
        }
        
        private static void TryDispose(object target)
        {
            if (target is IDisposable disposable)
                disposable.Dispose();
        }
    }
}
