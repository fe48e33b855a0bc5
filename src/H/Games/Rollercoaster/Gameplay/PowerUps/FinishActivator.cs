/*
 * Track piece at the finish line that ends the active challenge. It registers itself as its
 * BoxActivator's target in Awake. Activate calls ChallengeController.FinishChallenge, which
 * reports any result still pending.
 */
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class FinishActivator : MonoBehaviour, IActivable
    {
        [SerializeField]
        private BoxActivator activator;
        [SerializeField]
        private GameContext gameContext;

        private void Awake()
        {
            // Set in Awake so the target is assigned before the activator can trigger.
            activator.Target = this;
        }

        public void Init()
        {
        }

        public void Activate()
        {
            // Reports any result that was held back because CompleteImmediately or FailImmediately
            // was false.
            gameContext.ChallengeController.FinishChallenge();
        }
    }
}
