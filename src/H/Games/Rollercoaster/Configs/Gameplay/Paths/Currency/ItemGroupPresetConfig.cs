/*
 * Preset describing where a group of items is placed, in three ways: manual positions, alignment
 * to the path over X and Y ranges at set intervals, or nested presets. ItemGroupSpawnConfig copies
 * all of these into each spawn data it builds.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Currency/Soft Currency PresetConfig")]
    public class ItemGroupPresetConfig : BaseConfig
    {
        [Header("Manual")]
        public Vector3[] Positions;
        [Header("Align  To Path")]
        public ItemGroupSpawnData.AlignTypeEnum AlignType;
        public FloatRange[] AlignXRanges;
        public float AlignIntevalX;
        public FloatRange[] AlignYRanges;
        public float AlignIntevalY;

        [Header("From Presets")]
        public ItemPresetSpawnData[] Presets;
    }
}
