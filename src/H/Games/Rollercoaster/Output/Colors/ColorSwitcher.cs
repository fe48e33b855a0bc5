/*
 * Base for components that recolor a target from a list of themes chosen by score. The theme index
 * is the start index plus the score divided by the per-theme interval, wrapped around the theme
 * count. Score updates that change the index start a stepped blend from the currently shown colors
 * to the new theme. Subclasses only apply a ColorThemeData to their target. Without GameContext
 * set in the inspector, it must be assigned before InitColors or StartThemeIndex is used.
 */
using System.Collections;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    public abstract class ColorSwitcher : MonoBehaviour {
        [Header("Settings"), SerializeField] protected ColorSwitcherConfig config;
        [SerializeField] protected ColorThemesConfig colorThemesConfig;

        private WaitForSeconds intervalEnumeration;
        /// <summary>
        /// -1 means no theme is applied yet, so the first SetColors(int) call always applies one.
        /// </summary>
        private int currentThemeIndex = -1;
        private ColorThemeData currentTheme;
        private int startThemeIndex = 0;

        [Header("Dependencies"), SerializeField] public GameContext GameContext;

        /// <summary>
        /// Setting the start index recolors at once, which reads the score, so GameContext must
        /// already be assigned.
        /// </summary>
        public int StartThemeIndex {
            protected get => startThemeIndex;
            set {
                startThemeIndex = value;
                SetColors(GetCurrentThemeIndex());
            }
        }

        protected virtual void Awake() {
            // One WaitForSeconds is built here and reused for every blend step.
            intervalEnumeration = new WaitForSeconds(config.AnimationInterval);

            // When no context is assigned yet, colors are applied later through InitColors.
            if (GameContext != null) {
                InitColors();
            }
        }

        private void OnDestroy() {
            StopAllCoroutines();
            // On destruction any blend stops and theme 0 is applied, unless index 0 is already
            // recorded.
            SetColors(0);
        }

        public void InitColors() {
            SetColors(GetCurrentThemeIndex());
        }

        protected abstract void SetColors(ColorThemeData colorTheme);

        /// <summary>
        /// Integer division groups scores into steps; start 1, score 250, interval 100 and 4 themes
        /// give (1 + 2) % 4 = 3.
        /// </summary>
        private int GetCurrentThemeIndex() {
            return (startThemeIndex + GameContext.ScoreController.Score / config.ThemeScoreInterval) %
                colorThemesConfig.ColorThemes.Length;
        }

        private void OnEnable() {
            if (GameContext != null) {
                GameContext.ScoreController.OnScoreUpdated += ProcessScoreUpdated;
            }
        }

        private void OnDisable() {
            if (GameContext != null) {
                GameContext.ScoreController.OnScoreUpdated -= ProcessScoreUpdated;
            }
        }

        private void ProcessScoreUpdated() {
            var themeIndex = GetCurrentThemeIndex();

            // A new blend starts only when the score crosses into a new theme step. Any running
            // blend is stopped first, and the index is recorded before the blend starts.
            if (currentThemeIndex != themeIndex) {
                StopAllCoroutines();
                currentThemeIndex = themeIndex;
                var nextTheme = colorThemesConfig.ColorThemes[themeIndex];

                // The blend starts from currentTheme, which may be a mid-blend mix, so an
                // interrupted transition continues from the colors on screen.
                StartCoroutine(SwitchColorsRoutine(currentTheme, nextTheme));
            }
        }

        /// <summary>
        /// Steps by AnimationInterval; a duration of 1 and an interval of 0.25 give blends at 0,
        /// 0.25, 0.5 and 0.75, then the exact target theme.
        /// </summary>
        private IEnumerator SwitchColorsRoutine(ColorThemeData fromTheme, ColorThemeData toTheme) {
            var time = 0f;

            while (time < config.AnimationDuration) {
                var lerp = time / config.AnimationDuration;
                currentTheme = ColorThemeData.Lerp(fromTheme, toTheme, lerp);
                SetColors(currentTheme);
                time += config.AnimationInterval;
                yield return intervalEnumeration;
            }

            SetColors(toTheme);
        }

        /// <summary>
        /// Applies a theme by index only when it differs from the recorded one, and stores it as
        /// currentTheme for later blends.
        /// </summary>
        protected virtual void SetColors(int index) {
            if (currentThemeIndex != index) {
                currentThemeIndex = index;
                currentTheme = colorThemesConfig.ColorThemes[currentThemeIndex];

                SetColors(currentTheme);
            }
        }
    }
}
