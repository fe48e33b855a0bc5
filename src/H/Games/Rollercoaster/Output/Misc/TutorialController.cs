/*
 * Shows the tutorial object on Awake and hides it whenever the challenge controller reports an
 * activated challenge, whatever its type. The handler is attached on enable through the game
 * context and detached on disable while the context is still set.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class TutorialController : MonoBehaviour
    {
        [SerializeField]
        private GameObject tutorial;

        [SerializeField]
        private GameContext gameContext;

        private void Awake()
        {
            tutorial.SetActive(true);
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
            tutorial.SetActive(false);
        }
    }
}
