namespace CalsaLio.Ads.API.Data
{
    public static class AdPlacementExtensions
    {
        /// <summary>
        /// Default, Restart and Banner are not rewarded; every other placement is.
        /// </summary>
        public static bool IsRewarded(this AdPlacement placement)
            => placement != AdPlacement.Default && placement != AdPlacement.Restart && placement != AdPlacement.Banner;

        public static bool IsInterstitial(this AdPlacement placement)
            => placement == AdPlacement.Default || placement == AdPlacement.Restart;

        /// <summary>
        /// The mask bit of a rewarded placement; 0 for the others.
        /// </summary>
        public static RewardedAdsMask GetRewardedAdsMask(this AdPlacement placement)
        {
            switch (placement)
            {
                case AdPlacement.Currency: return RewardedAdsMask.Currency;
                case AdPlacement.Continue: return RewardedAdsMask.Continue;
                case AdPlacement.Custom: return RewardedAdsMask.Custom;
                case AdPlacement.FreeLetter: return RewardedAdsMask.FreeLetter;
                case AdPlacement.SpeedUpWordTimer: return RewardedAdsMask.SpeedUpWordTimer;
                case AdPlacement.AdItem: return RewardedAdsMask.AdItem;
                default: return 0;
            }
        }
    }
}
