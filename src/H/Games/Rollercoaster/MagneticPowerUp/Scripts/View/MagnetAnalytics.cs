/*
 * Sends magnet panel click events. Each carries st1 "custom", the screen name as st2, and a magnet
 * flag supplied by the caller.
 */
using CalsaLio.API;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    public class MagnetAnalytics {

        private const string TrialClicked = "trial_clicked";
        private const string NoClicked = "no_clicked";
        private const string BuyClicked = "buy_clicked";

        private const string Custom = "custom";

        private const string MagnetIntroScreen = "magnet_intro_screen";
        private const string MagnetExpiredScreen = "magnet_expired_screen";

        /// <summary>
        /// Buy and no-thanks clicks are tagged with the expired screen, and trial clicks with the
        /// intro screen.
        /// </summary>
        public void LogMagnetBuyClicked(bool isMagnetEnabled) {
            LogCustom(BuyClicked, MagnetExpiredScreen, isMagnetEnabled);
        }

        public void LogNoThanksClicked(bool isMagnetEnabled) {
            LogCustom(NoClicked, MagnetExpiredScreen, isMagnetEnabled);
        }

        public void LogTrialClicked(bool isMagnetEnabled) {
            LogCustom(TrialClicked, MagnetIntroScreen, isMagnetEnabled);
        }

        private void LogCustom(string name, string st2, bool isMagnetEnabled) {
            LogAnalyticsEvent(name, Custom, st2, isMagnetEnabled);
        }

        private void LogAnalyticsEvent(string name, string st1, string st2, bool isMagnetEnabled) {
            HApi.Utils.SendAnalyticsEvent(
                name,
                new AnalyticsParamData("st1", st1),
                new AnalyticsParamData("st2", st2),
                new AnalyticsParamData("magnet", isMagnetEnabled)
            );
        }
    }
}
