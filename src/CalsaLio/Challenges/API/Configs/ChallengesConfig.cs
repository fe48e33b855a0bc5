/*
 * Config asset with the challenges switch and list; ChallengesModel reads it anew on each access,
 * so remote JSON applied in place shows at once.
 */
using System;
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Challenges.API.Configs
{
    /// <summary>
    /// The challenges in the order the window lists them.
    /// </summary>
    [CreateAssetMenu(fileName = "ChallengesConfig", menuName = "CalsaLio/Challenges/ChallengesConfig")]
    public class ChallengesConfig : AbstractConfig
    {
        [SerializeField] private bool isEnabled = true;
        [SerializeField] private List<ChallengeConfigData> challenges = new List<ChallengeConfigData>();

        public bool IsEnabled => isEnabled;
        public List<ChallengeConfigData> Challenges => challenges;
    }

    [Serializable]
    public class ChallengeConfigData
    {
        /// <summary>
        /// Matched exactly by ChallengesModel.GetChallenge and stored among the completed ids.
        /// </summary>
        public string Id;
        public string Description;
    }
}
