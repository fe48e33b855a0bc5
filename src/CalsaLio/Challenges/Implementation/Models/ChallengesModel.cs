/*
 * Holds the challenge list, the completed ids and the active challenge. Start sets the active
 * challenge and announces it; the game's complete and fail signals, hooked in Init, reach Complete
 * and Fail, which leave it set so the popups can still read it; Cancel clears it. The list is read
 * from config on every access, and completion is kept in prefs across sessions.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Challenges.API.Configs;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Config;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Challenges.Implementation.Models
{
    /// <summary>
    /// The challenges of the config and the ids completed so far (kept in prefs). A started
    /// challenge stays active through its complete or fail popup until it is started again or left.
    /// </summary>
    [UsedImplicitly]
    public class ChallengesModel : IChallengesModel
    {
        [Inject] private IConfigService configService;
        [Inject] private OnChallengeStartedSignal onChallengeStarted;
        [Inject] private ChallengeCompleteSignal challengeComplete;
        [Inject] private ChallengeFailSignal challengeFail;

        private readonly StringArrayPP completedIds = new StringArrayPP("CalsaLio.Challenges.completedIds", ',');

        private List<ChallengeConfigData> Challenges => configService.GetConfig<ChallengesConfig>().Challenges;

        public bool IsEnabled => configService.GetConfig<ChallengesConfig>().IsEnabled;
        public int AllChallengesCount => Challenges.Count;
        /// <summary>
        /// Nothing saved yet gives a null array, counted as 0.
        /// </summary>
        public int CompletedChallengesCount => completedIds.Value?.Length ?? 0;
        public bool IsChallengeActive => ActiveChallenge != null;
        public ChallengeData ActiveChallenge { get; private set; }

        public void Init()
        {
            challengeComplete.AddListener(Complete);
            challengeFail.AddListener(Fail);
        }

        public void Start(string challengeId)
        {
            // An unknown id leaves no active challenge, yet the started signal still goes out with
            // that id.
            ActiveChallenge = GetChallenge(challengeId);
            onChallengeStarted.Dispatch(challengeId);
        }

        public void Complete()
        {
            // Without an active challenge, completion records nothing.
            if (IsChallengeActive)
                completedIds.AddUnique(ActiveChallenge.ConfigData.Id);
        }

        public void Fail(string failMessage = null)
        {
            // Only logs: the challenge stays active for the fail popup.
            Debug.Log("[Challenges] Failed: " + failMessage);
        }

        public void Cancel()
        {
            ActiveChallenge = null;
        }

        public bool IsCompleted(string challengeId) => completedIds.Value?.Contains(challengeId) ?? false;

        public List<string> GetChallengesIds() => Challenges.Select(c => c.Id).ToList();

        public ChallengeData GetChallenge(string challengeId)
        {
            int index = Challenges.FindIndex(c => c.Id == challengeId);
            // Index is the 0-based position in config: the third entry gives Index 2, and the
            // challenges window numbers it 3.
            return index < 0 ? null : new ChallengeData(Challenges[index], index);
        }
    }
}
