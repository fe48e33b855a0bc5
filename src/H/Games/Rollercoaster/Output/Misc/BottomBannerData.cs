/*
 * Serializable save record holding only the ad-removal purchase flag.
 */
using System;

namespace H.Games.Rollercoaster.Output.Misc
{
    [Serializable]
    public class BottomBannerData
    {
        public bool purchased;
    }
}
