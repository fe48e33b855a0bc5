/*
 * Saved magnet progress: purchase flag, trial counters, and whether the trial ended and the banner
 * showed.
 */
using System;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game {
    [Serializable]
    public class MagnetPowerUpData {
        public bool Purchased;
        public int GamesCount;
        public int CoinsCount;
        public bool TrialEnded;
        public bool PurchaseBannerShown;
    }
}
