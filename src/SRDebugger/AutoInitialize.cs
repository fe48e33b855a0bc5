/*
 * Starts the debugger with no scene setup, in two steps and only when its settings mark it
 * enabled: before the first scene loads it requests the console service, and after that scene
 * loads it calls SRDebug.Init.
 */
using JetBrains.Annotations;
using SRDebugger.Internal;
using SRDebugger.Services;
using SRDebugger.Services.Implementation;
using SRDebugger.UI;
using SRF.Service;
using UnityEngine;

namespace SRDebugger
{
    public static class AutoInitialize
    {
        /// <summary>
        /// RuntimeInitializeOnLoadMethod makes Unity call these static methods itself;
        /// BeforeSceneLoad runs ahead of the first scene's Awake calls.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void OnLoadBeforeScene()
        {
            if(Settings.Instance.IsEnabled) SRServiceManager.GetService<IConsoleService>();
        }

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        public static void OnLoad()
        {
            if (Settings.Instance.IsEnabled)
            {
                SRDebug.Init();
            }
        }
    }
}
