/*
 * Single-bit rewarded placements that can be combined, for example Currency | Continue = 3; these
 * numbers do not match the AdPlacement values of the same names.
 */
using System;

namespace CalsaLio.Ads.API.Data
{
    [Flags]
    public enum RewardedAdsMask
    {
        Currency = 1,
        Continue = 2,
        Custom   = 4,
        FreeLetter = 8,
        SpeedUpWordTimer = 16,
        AdItem = 32,
    }
}
