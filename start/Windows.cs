// The window prefabs, as the project's prefab files would hold them. WindowFactory loads one placeholder prefab per
// window type from Resources; the Core scene gives each the child views its jobs need (bound by the Bind*Command of
// its area and mediated once the factory makes the window), and points the window's fields at them.
using System;
using System.Linq;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Feedback.API;
using CalsaLio.GDPR.API;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Purchases.API;
using CalsaLio.Quit;
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.RemoveAds;
using CalsaLio.Result.Implementation;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Data;
using CalsaLio.Windows.Windows;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static partial class Program
    {
        private static void Windows()
        {
            // Collect closes the window and restarts.
            var result = WindowPrefab<ResultWindow>();
            var collect = Add<ResultCollectButton>("ResultCollectButton", result);
            var collectLabel = Get<TMP_Text>(result, "collectButtonText");
            collectLabel.transform.SetParent(collect.transform, false);
            Set(collect, "text", collectLabel);
            Views(result, typeof(CurrencyBonusButton));

            var settings = WindowPrefab<SettingsWindow>();
            Switch<MusicSwitch>(settings);
            Switch<SfxSwitch>(settings);
            Switch<AdsConsentSwitch>(settings);
            Views(settings, typeof(AboutButton), typeof(PrivacyPolicyButton), typeof(ClearDataButton), typeof(RemoveAdsSettingsButton),
                typeof(RestorePurchasesButton), typeof(CloseWindowButton));
            Set(Add<ContactButton>("ContactButton", settings), "url", "mailto:feedback@studio.example");
            Add<CurrentAvatarView>("CurrentAvatar", Add<AvatarsWindowButton>("AvatarsWindowButton", settings));
            Add<NicknameView>("NicknameView", settings);

            var avatars = WindowPrefab<AvatarsWindow>();
            SetTemplate(avatars, "buttonPrefab", Template<ChooseAvatarButton>().GetComponent<ChooseAvatarButton>());
            Views(avatars, typeof(CloseWindowButton));
            var leaderboard = WindowPrefab<LeaderboardWindow>();
            SetTemplate(leaderboard, "rowPrefab", Template<LeaderboardRowView>().GetComponent<LeaderboardRowView>());
            Views(leaderboard, typeof(CloseWindowButton));

            // The info window's button template closes the window as it runs its action.
            var infoButton = Template<InfoButton>().GetComponent<InfoButton>();
            Get<Button>(infoButton, "button").gameObject.AddComponent<CloseWindowButton>();
            SetTemplate(WindowPrefab<InfoWindow>(), "buttonPrefab", infoButton);

            // The word and its buttons, and the timer with its speed-up, show by the window's state.
            var letters = WindowPrefab<LettersWindow>();
            Transform word = Get<GameObject>(letters, "lettersContainer").transform, timer = Get<GameObject>(letters, "timerContainer").transform;
            letters.LettersWidget.transform.SetParent(word, false);
            SetTemplate(letters.LettersWidget, "letterPrefab", Template<UILetterClass>().GetComponent<UILetterClass>());
            Views(word, typeof(ClaimWordButton), typeof(FreeLetterButton));
            letters.Timer.transform.SetParent(timer, false);
            letters.FillImage.transform.SetParent(timer, false);
            Views(timer, typeof(SpeedItUpButton));
            Get<Button>(letters, "closeButton").gameObject.AddComponent<CloseWindowButton>();

            // One screen per popup state, each with its own buttons.
            var popup = WindowPrefab<ChallengePopup>();
            Views(Get<GameObject>(popup, "startScreen").transform, typeof(ChallengeStartButton), typeof(CloseWindowButton));
            Views(Get<GameObject>(popup, "failScreen").transform, typeof(ChallengeFailRetryButton), typeof(ChallengeFailOkButton));
            Views(Get<GameObject>(popup, "pauseScreen").transform, typeof(ChallengePauseRetryButton), typeof(ChallengePauseCancelButton));
            Views(Get<GameObject>(popup, "completeScreen").transform, typeof(ChallengeCompleteOkButton));

            Views(WindowPrefab<CustomizationWindow>(), typeof(RetentionBonusButton), typeof(CloseWindowButton));
            Views(WindowPrefab<ChallengesWindow>(), typeof(CloseWindowButton));
            Views(WindowPrefab<AboutWindow>(), typeof(CloseWindowButton));
            Views(WindowPrefab<TermsAndConditionsWindow>(), typeof(CloseWindowButton));
            Views(WindowPrefab<QuitWindow>(), typeof(CloseApplicationButton), typeof(CloseWindowButton));
            Views(WindowPrefab<RemoveAdsWindow>(), typeof(RemoveAdsWindowButton), typeof(CloseWindowButton));
            Views(WindowPrefab<RateWindow>(), typeof(UpVoteButton), typeof(DownVoteButton), typeof(CloseRateWindowButton));
            Views(WindowPrefab<FeedbackWindow>(), typeof(SendFeedbackButton), typeof(CloseFeedbackWindowButton));

            foreach (Window window in Resources.LoadAll<Window>(string.Empty))
            {
                foreach (MonoBehaviour component in window.GetComponentsInChildren<MonoBehaviour>(true))
                {
                    Prefabs.Fill(component);
                }
            }
        }

        /// <summary>
        /// The placeholder prefab that WindowFactory loads for the window type.
        /// </summary>
        private static T WindowPrefab<T>() where T : Window
        {
            return Resources.LoadAll<T>(string.Empty).First(window => window.GetType() == typeof(T));
        }

        /// <summary>
        /// A child of parent for each view type, named by its type.
        /// </summary>
        private static void Views(Component parent, params Type[] types)
        {
            foreach (Type type in types)
            {
                var view = new GameObject(type.Name);
                view.transform.SetParent(parent.transform, false);
                view.AddComponent(type);
            }
        }

        /// <summary>
        /// A switch under parent with the handle it slides and the handle's on and off icons.
        /// </summary>
        private static void Switch<T>(Component parent) where T : HSwitch
        {
            var view = Add<T>(typeof(T).Name, parent);
            var handle = Add<RectTransform>("Handle", view);
            Add<Image>("On", handle);
            Add<Image>("Off", handle);
            Set(view, "handle", handle);
        }

        /// <summary>
        /// Points a prefab's template field at a prefab outside the scene, in place of the blank child made for it.
        /// </summary>
        private static void SetTemplate(Component owner, string field, Component template)
        {
            UnityEngine.Object.Destroy(Get<Component>(owner, field).gameObject);
            Set(owner, field, template);
        }
    }
}
