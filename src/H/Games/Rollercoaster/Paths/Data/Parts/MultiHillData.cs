namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    /// <summary>
    /// A part made of several hills.
    /// </summary>
    public class MultiHillData : PartData
    {
        public HillData[] Hills;
    }
}
