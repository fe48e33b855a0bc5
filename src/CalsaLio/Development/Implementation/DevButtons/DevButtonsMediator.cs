/*
 * Drives the dev panel view. On registration it lists the current custom actions as buttons, hooks
 * up the two time-scale buttons, and fills in the build date and user id. Each later Show rebuilds
 * the list, so actions added while the panel was hidden appear the next time it opens.
 */
using System.Collections.Generic;
using CalsaLio.Auth;
using CalsaLio.Development.API;
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.DevButtons
{
    public class DevButtonsMediator : HMediator<DevButtons>
    {
        [Inject]
        private IDevCustomActionsModel customActionsModel;
        [Inject] private IAuthService auth;

        public override void OnRegister()
        {
            RefreshButtons();

            View.increaseTimeScaleButton.onClick.AddListener(IncreaseTimeScale);
            View.decreaseTimeScaleButton.onClick.AddListener(DecreaseTimeScale);
            View.SetBuildDate(BuildDate.TryGetBuildDate());
            View.SetUidField(auth.UserID);

            View.OnShow += RefreshButtons;
        }

        public override void OnRemove()
        {
            View.OnShow -= RefreshButtons;
        }

        private void RefreshButtons()
        {
            View.ClearButtons();

            foreach (KeyValuePair<string, UnityAction> pair in customActionsModel.GetCustomActions())
            {
                View.PrepareButton(pair.Key, pair.Value);
            }

            // Added after the loop, so Close always follows every custom action.
            View.PrepareButton("Close", Hide);
        }

        private void Update()
        {
            // Skips the label write once the view is gone.
            if (View != null)
            {
                // Two decimals, e.g. "TimeScale: 0.90".
                var text = $"TimeScale: {Time.timeScale:0.00}";
                View.SetTimeScaleText(text);
            }
        }

        private void IncreaseTimeScale()
        {
            ChangeTimeScale(Time.timeScale + View.TimeScaleChangeValue);
        }

        private void DecreaseTimeScale()
        {
            ChangeTimeScale(Time.timeScale - View.TimeScaleChangeValue);
        }

        private static void ChangeTimeScale(float value)
        {
            // Clamped to 0–100. At 0.05, decreasing by 0.1 gives -0.05, which becomes 0 and pauses
            // scaled time.
            Time.timeScale = Mathf.Clamp(value, 0.0f, 100f);
        }

        private void Hide()
        {
            View.Hide();
        }
    }
}
