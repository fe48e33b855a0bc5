/*
 * Logs launch as soon as the command runs, then starts a coroutine that waits until both the
 * Gameplay and GameplayUI scenes are loaded and logs launch_opened. Both events use the launch
 * level and value 1.
 */
using System.Collections;
using CalsaLio.Strange;
using UnityEngine;
using CalsaLio.Utils;

namespace CalsaLio.Analytics.Commands
{
    public class OnAppStartAnalyticsEventCommand : HCommand
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        
        public override void Execute()
        {
            OnAppStart();
        }

        private void OnAppStart()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.LAUNCH)
                .ST1(AnalyticsCategory.LAUNCH)
                .Value(1)
            );

            CoroutineManager.StartCoroutine(LogLaunchOpened());
        }

        private IEnumerator LogLaunchOpened()
        {
            // Checks once per frame. If either scene never loads, the coroutine keeps running and
            // launch_opened is never sent.
            while (!CheckScenesLoaded())
            {
                yield return null;
            }

            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.LAUNCH_OPENED)
                .ST1(AnalyticsCategory.LAUNCH)
                .Value(1)
            );
        }

        private bool CheckScenesLoaded()
        {
            return SceneUtils.IsSceneLoaded("Gameplay") && SceneUtils.IsSceneLoaded("GameplayUI");
        }
    }
}
