/*
 * Color switcher that writes a run of theme colors into numbered color properties of one material.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Colors {
    public class MaterialColorSwitcher : ColorSwitcher {
        [Header("Material Settings"), SerializeField]
        private MaterialColorSwitcherData materialData;

        protected override void SetColors(ColorThemeData colorTheme) {
            // Theme color i goes to property number FirstColor + i; with the defaults and
            // NumOfColors 3 that sets _Color1, _Color2 and _Color3 from theme colors 0 to 2.
            for (int i = 0; i < materialData.NumOfColors; i++) {
                materialData.Material.SetColor(
                    string.Format(materialData.ColorNameFormat, i + materialData.FirstColor),
                    colorTheme.GetColor(i));
            }
        }
    }

    [Serializable]
    public class MaterialColorSwitcherData {
        public int NumOfColors;
        public Material Material;
        public int FirstColor = 1;
        public string ColorNameFormat = "_Color{0}";
    }
}
