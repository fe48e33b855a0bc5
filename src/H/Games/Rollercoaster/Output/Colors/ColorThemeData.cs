/*
 * Serializable list of colors forming one theme, read by index and blendable with another theme.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    [Serializable]
    public class ColorThemeData {
        [SerializeField] private Color[] colors;

        public Color GetColor(int index) {
            return colors[index];
        }

        /// <summary>
        /// The result takes the length of from, and to needs at least as many colors. Color.Lerp
        /// clamps t to the range 0 to 1.
        /// </summary>
        public static ColorThemeData Lerp(ColorThemeData from, ColorThemeData to, float t) {
            var data = new ColorThemeData {
                colors = new Color[from.colors.Length]
            };

            for (var i = 0; i < data.colors.Length; i++) {
                data.colors[i] = Color.Lerp(from.colors[i], to.colors[i], t);
            }
            
            return data;
        }
    }
}
