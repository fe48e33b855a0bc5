/*
 * Opens the dev panel after a burst of rapid taps on the activator view. Click times go into a
 * ring buffer sized by ClicksCount, and each click checks whether all stored times lie within
 * ClicksDelays seconds. The buffer is cleared on registration, on every scene load and after a
 * successful opening. Clicks are ignored while the panel is showing.
 */
using System.Linq;
using CalsaLio.Development.Implementation.DevButtons;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Development.Implementation.Activator
{
    public class DevPanelActivatorMediator : HMediator<DevPanelActivator>
    {
        [Inject]
        private IDevButtons devButtons;

        private float[] clickTimes;
        private int currentClickIndex;

        public override void OnRegister()
        {
            clickTimes = new float[View.ClicksCount];

            ResetClicks();

            SceneManager.sceneLoaded += ResetOnSceneLoad;
            View.OnClick += OnClick;
        }

        private void ResetOnSceneLoad(Scene scene, LoadSceneMode mode)
        {
            ResetClicks();
        }

        private void ResetClicks()
        {
            currentClickIndex = 0;

            for (int i = 0; i < clickTimes.Length; ++i)
            {
                // float.MinValue keeps the spread huge while any slot is unfilled, so opening
                // needs ClicksCount real clicks after each reset.
                clickTimes[i] = float.MinValue;
            }
        }

        private void OnClick()
        {
            if (devButtons.IsActive)
            {
                return;
            }

            // timeSinceLevelLoad restarts with each loaded level, which is why ResetOnSceneLoad
            // clears the buffer instead of mixing times from two scenes.
            clickTimes[currentClickIndex] = Time.timeSinceLevelLoad;
            currentClickIndex = (currentClickIndex + 1) % clickTimes.Length;

            if (ShouldActivate())
            {
                devButtons.Show();
                ResetClicks();
            }
        }

        private bool ShouldActivate()
        {
            var minClickTime = clickTimes.Min();
            var maxClickTime = clickTimes.Max();

            // Example with 5 clicks and a 2-second window: clicks at 10.0, 10.4, 10.8, 11.2 and
            // 11.6 give a spread of 1.6, so the panel opens.
            return maxClickTime - minClickTime <= View.ClicksDelays;
        }

        public override void OnRemove()
        {
            // sceneLoaded is a static event, so without this the removed mediator would still be
            // called on later loads.
            SceneManager.sceneLoaded -= ResetOnSceneLoad;

            if (View != null)
            {
                View.OnClick -= OnClick;
            }
        }
    }
}
