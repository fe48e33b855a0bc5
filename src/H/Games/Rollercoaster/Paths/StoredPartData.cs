/*
 * Serializable pair recording which kind of path part something is, plus an integer index.
 */
using System;

namespace H.Games.Rollercoaster.Paths
{
    [Serializable]
    public class StoredPartData
    {
        public enum PartTypeEnum
        {
            Hill,
            Loop,
            JumpingRamp,
            MultiHill
        }

        public PartTypeEnum PartType;
        public int Index;
    }
}
