/*
 * Shows the current challenge's description when a challenge is activated and hides it when the
 * challenge starts, through the animator's "shown" bool. The text comes from matching the current
 * challenge's Id against the challenges config fetched from HApi.
 */
using CalsaLio.API;
using CalsaLio.Challenges.API.Configs;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges
{
    public class ChallengeDescriptionDisplay : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI description;
        [SerializeField] private Animator animator;
        [SerializeField] private GameContext gameContext;

        private void OnEnable()
        {
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
            gameContext.ChallengeController.OnChallengeStarted += HandleChallengeStarted;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
                gameContext.ChallengeController.OnChallengeStarted -= HandleChallengeStarted;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            UpdateDescription();
            // The animator controller needs a bool parameter named "shown".
            animator.SetBool("shown", true);
        }

        private void HandleChallengeStarted()
        {
            animator.SetBool("shown", false);
        }

        /// <summary>
        /// Linear search that stops at the first matching Id. If no entry matches, the previous
        /// text stays.
        /// </summary>
        private void UpdateDescription()
        {
            ChallengesConfig config = HApi.Utils.GetConfig<ChallengesConfig>();
            string id = gameContext.ChallengeController.CurrentChallenge.Id;
            
            foreach (ChallengeConfigData data in config.Challenges)
            {
                if (data.Id == id)
                {
                    description.text = data.Description;
                    break;
                }
            }
        }
    }
}
