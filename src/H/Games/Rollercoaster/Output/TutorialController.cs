/*
 * Hides the tutorial object as soon as the challenge controller activates any challenge, listening
 * only while this component is enabled.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    public class TutorialController : MonoBehaviour
    {
        [SerializeField]
        private GameObject tutorial = default;
        
        [SerializeField]
        private GameContext gameContext = default;
        
        public TutorialController()
        {
        }

        private void OnEnable()
        {
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            // The challenge type is ignored. Later activations set the already hidden object
            // inactive again with no further effect.
            tutorial.SetActive(false);
        }
    }
}
