/*
 * Line settings extended with a 2D finish activator offset, shown under its own inspector header.
 */
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class FinishLineData : LineData
    {
        [Header("Finish")]
        public Vector2 FinishActivatorOffset;
    }
}
