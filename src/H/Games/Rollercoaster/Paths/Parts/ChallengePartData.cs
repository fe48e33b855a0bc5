/*
 * Holds a part count and the stored parts. IsLimited is true only for a positive count, so 0 or -1
 * give false.
 */
namespace H.Games.Rollercoaster.Paths.Parts
{
    [System.Serializable]
    public class ChallengePartData
    {
        public int NumOfParts;
        public StoredPartData[] Parts;
        
        public bool IsLimited()
        {
            return NumOfParts > 0;
        }
    }
}
