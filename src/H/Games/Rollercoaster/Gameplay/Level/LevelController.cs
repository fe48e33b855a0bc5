/*
 * Swaps the level object between level assets and points its followers at the player. UpdateAsset
 * ignores a config whose Level prefab is already loaded. Otherwise it destroys the current
 * instance and instantiates the new one. Follower and HorizontalFollower components in the new
 * level get fakePlayer as their target, and HorizontalBodyFollower components get the player's
 * Rigidbody2D. While the component is enabled, a challenge activation that carries its own level
 * config triggers the same swap.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Output.Colors;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Level
{
    public class LevelController : MonoBehaviour
    {
        [SerializeField] private GameContext gameContext;
        [SerializeField] private Transform fakePlayer;
        [SerializeField] private Rigidbody2D playerBody;
        [SerializeField] private ColorSwitcher[] levelColorSwitchers;

        private GameObject level;
        private GameObject levelPrefab;

        public void UpdateAsset(LevelItemConfig config)
        {
            // Compares prefab references, so reapplying the same level asset keeps the existing
            // instance and the state of its followers.
            if (config.Level == levelPrefab)
            {
                return;
            }

            ReleaseOldLevel();

            InitNewLevel(config);
        }

        private void ReleaseOldLevel()
        {
            if (level != null)
            {
                // Unity's Destroy takes effect at the end of the frame, so the old and new levels
                // coexist briefly.
                Destroy(level.gameObject);
                level = null;
            }
        }

        private void InitNewLevel(LevelItemConfig config)
        {
            levelPrefab = config.Level;
            level = Instantiate(config.Level);

            // GetComponentsInChildren includes components on the level root itself, so root
            // followers are wired too.
            var followers = level.GetComponentsInChildren<Follower>();
            foreach (var follower in followers)
            {
                follower.Target = fakePlayer;
            }

            var horizontalFollowers = level.GetComponentsInChildren<HorizontalFollower>();
            foreach (var follower in horizontalFollowers)
            {
                follower.Target = fakePlayer;
            }

            var bodyFollowers = level.GetComponentsInChildren<HorizontalBodyFollower>();
            foreach (var follower in bodyFollowers)
            {
                follower.Target = playerBody;
            }

            foreach (var switcher in levelColorSwitchers)
            {
                // A StartTheme of -1 or less leaves every switcher unchanged. Example: 2 sets each
                // switcher's start index to 2.
                if (config.StartTheme > -1)
                {
                    switcher.StartThemeIndex = config.StartTheme;
                    // A locked theme disables the switcher after its start index is set.
                    switcher.enabled = !config.LockTheme;
                }
            }
        }

        private void OnEnable()
        {
            var challengeController = gameContext.ChallengeController;
            challengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                var challengeController = gameContext.ChallengeController;
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            // A challenge without its own level config keeps the current level.
            if (gameContext.ChallengeController.CurrentChallenge.LevelConfig != null)
            {
                UpdateAsset(gameContext.ChallengeController.CurrentChallenge.LevelConfig);
            }
        }
    }
}
