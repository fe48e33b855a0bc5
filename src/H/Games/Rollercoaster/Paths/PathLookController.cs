/*
 * Retextures the path when a challenge starts. While enabled, it listens to OnChallengeActivated.
 * If the current challenge carries a PathConfig, it writes that config's rail and glow textures
 * into two materials and its start theme index into every listed ColorSwitcher.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Output.Colors;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths
{
    public class PathLookController : MonoBehaviour
    {
        [SerializeField] private Material pathRailMaterial;
        [SerializeField] private Material pathGlowMaterial;
        [SerializeField] private ColorSwitcher[] pathColorSwitchers;
        [SerializeField] private GameContext gameContext;

        private void OnEnable()
        {
            ChallengeController challengeController = gameContext.ChallengeController;
            challengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable()
        {
            // Skips unsubscribing when the context reference is null or already destroyed.
            if(gameContext != null)
            {
                ChallengeController challengeController = gameContext.ChallengeController;
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            // Challenges without a PathConfig leave the current look as it is.
            if (gameContext.ChallengeController.CurrentChallenge.PathConfig != null)
            {
                UpdateAsset(gameContext.ChallengeController.CurrentChallenge.PathConfig);
            }
        }

        public void UpdateAsset(PathItemConfig config)
        {
            // Textures are set on the materials themselves, so every renderer sharing them changes
            // at once. The texture property name comes from the config.
            pathRailMaterial.SetTexture(config.PathRail.Name, config.PathRail.Texture);
            pathGlowMaterial.SetTexture(config.PathGlow.Name, config.PathGlow.Texture);
            foreach (ColorSwitcher colorSwitcher in pathColorSwitchers)
            {
                colorSwitcher.StartThemeIndex = config.StartTheme;
            }
        }
    }
}
