/*
 * Groups several hill configurations into a single part setting.
 */
namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class MultiHillData : PartData
    {
        public HillData[] Hills;
    }
}
