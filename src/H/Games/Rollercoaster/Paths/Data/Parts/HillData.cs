/*
 * A hill: an offset added to the part's start point, followed by slopes laid end to end.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class HillData : PartData
    {
        public Vector3 Offset;
        public SlopeData[] Slopes;
    }
}
