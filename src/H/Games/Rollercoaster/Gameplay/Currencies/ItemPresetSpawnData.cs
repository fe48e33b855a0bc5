/*
 * Places one preset. Its points are rotated by Rotation and then shifted by Offset from the part
 * midpoint.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Currencies
{
    [Serializable]
    public class ItemPresetSpawnData
    {
        public ItemPresetData Preset;
        public Vector2 Offset;
        public float Rotation;
    }
}
