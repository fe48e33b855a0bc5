namespace CalsaLio.Ads.API.Data
{
    /// <summary>
    /// The start or click of one ad.
    /// </summary>
    public class AdShowData
    {
        public AdPlacement placement;
        public string provider;
    }
}
