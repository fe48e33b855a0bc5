/*
 * Serializable spawn description for one group of items on a path part. It holds a probability
 * read at the part's start x, manual offsets from the part midpoint, x and y ranges with step
 * sizes for grids placed along the part, and preset shapes. The constructor fills every array
 * empty.
 */
using System;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    [Serializable]
    public class ItemGroupSpawnData
    {
        public ItemGroupSpawnData()
        {
            Probability = new ExtendedFloatRange();
            Positions = Array.Empty<Vector3>();
            AlignXRanges = Array.Empty<FloatRange>();
            AlignYRanges = Array.Empty<FloatRange>();
            Presets = Array.Empty<ItemPresetSpawnData>();
        }
        
        public ExtendedFloatRange Probability;
        
        [Header("Manual")] 
        public Vector3[] Positions;

        [Header("Align  To Path")] 
        public AlignTypeEnum AlignType;
        public FloatRange[] AlignXRanges;
        public float AlignIntevalX;
        public FloatRange[] AlignYRanges;
        public float AlignIntevalY;

        [Header("From Presets")] 
        public ItemPresetSpawnData[] Presets;
        
        public enum AlignTypeEnum
        {
            /// <summary>
            /// SoftCurrencyProvider uses Bot to align items to the part's lowest segment and Top to
            /// align them to its highest segment.
            /// </summary>
            Bot,
            Top
        }
    }
}
