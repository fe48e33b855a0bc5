namespace CalsaLio.Ads.API.Data
{
    /// <summary>
    /// How one fullscreen ad ended.
    /// </summary>
    public class AdResultData
    {
        public AdPlacement placement;
        public AdResult result;
        public string provider;
    }
}
