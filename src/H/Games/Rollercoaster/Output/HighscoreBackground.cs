/*
 * Shows a background when the game's score controller reports a new high score. The handler is
 * attached while the component is enabled and detached when it is disabled, and it calls Show on
 * the sibling Showable fetched in Awake.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Showable))]
    public class HighscoreBackground : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext = default;

        private Showable showable = default;

        public HighscoreBackground()
        {
        }

        private void Awake()
        {
            showable = GetComponent<Showable>();
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
            gameContext.ScoreController.OnHighScoreReached += ProcessHighscoreReached;
        }

        private void OnDisable()
        {
            // The null check lets disabling finish without throwing when no context is assigned.
            if (gameContext != null)
            {
                gameContext.ScoreController.OnHighScoreReached -= ProcessHighscoreReached;
            }
        }

        private void ProcessHighscoreReached()
        {
            showable.Show();
        }
    }
}
