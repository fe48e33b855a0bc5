/*
 * On a continue, fades the background material's colours from their current values to transparent
 * after a delay. The renderer is shown only while the fade runs, and the original colours are
 * restored at the end.
 */
using System.Collections;
using H.Games.Rollercoaster.Common;
using H.Games.Rollercoaster.Gameplay.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output {
    public class ContinueBackground : MonoBehaviour, IContinueAware {
        [SerializeField] private ContinueBackgroundConfig config;
        [SerializeField] private SpriteRenderer backgroundRenderer;

        private void Start() {
            backgroundRenderer.enabled = false;
        }

        public void InitForContinue() {
            // The renderer is enabled only during a fade, so this guard keeps a second continue
            // from starting an overlapping one.
            if (!backgroundRenderer.enabled) {
                StartCoroutine(FadeOutAnimation());
            }
        }

        private IEnumerator FadeOutAnimation() {
            var fromColors = new Color[config.NumOfColors];
            var toColors = new Color[config.NumOfColors];

            for (var i = 0; i < config.NumOfColors; i++) {
                // With the defaults, pattern _Color{0}, FirstColor 1 and two colours give the
                // property names _Color1 and _Color2.
                var colorProperty = string.Format(config.ColorPattern, i + config.FirstColor);
                var colorValue = config.Material.GetColor(colorProperty);

                fromColors[i] = colorValue;
                config.Material.SetColor(colorProperty, colorValue);

                //animate alpha down to 0f
                colorValue.a = 0f;
                toColors[i] = colorValue;
            }

            backgroundRenderer.enabled = true;

            yield return new WaitForSeconds(config.FadeOutDelay);

            var time = 0f;
            // The lerp factor runs from 0 toward 1, but the loop exits just before reaching 1; the
            // originals are restored right after.
            while (time < config.FadeOutDuration) {
                for (var i = 0; i < config.NumOfColors; i++) {
                    var colorProperty = string.Format(config.ColorPattern, i + config.FirstColor);
                    config.Material.SetColor(colorProperty, Color.Lerp(fromColors[i], toColors[i], time / config.FadeOutDuration));
                }

                time += Time.deltaTime;
                yield return null;
            }

            // The material lives on the shared config asset, so its starting colours are written
            // back once the fade ends.
            backgroundRenderer.enabled = false;

            for (var i = 0; i < config.NumOfColors; i++) {
                var colorProperty = string.Format(config.ColorPattern, i + config.FirstColor);
                config.Material.SetColor(colorProperty, fromColors[i]);
            }
        }
    }
}
