/*
 * Starts the analytics models by calling each one's Init once, in the order written. The continue
 * and game state analytics models are started by their own commands, not here.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class InitAnalyticsCommand : HCommand
    {
        [Inject] private CustomizationAnalyticsModel customizationAnalytics;
        [Inject] private HighScoreAnalyticsModel highScoreAnalytics;
        [Inject] private LaunchAnalyticsModel launchAnalytics;
        [Inject] private InputAnalyticsModel inputAnalytics;
        [Inject] private PurchasesAnalyticsModel purchasesAnalytics;
        [Inject] private IOSRestoreAnalyticsModel iosRestoreAnalytics;
        [Inject] private LetterQuestAnalyticsModel lettersAnalytics;
        [Inject] private AdsEnabledAnalyticsModel adsEnabledAnalyticsModel;
        [Inject] private AdItemsAnalyticsModel adItemsAnalyticsModel;


        public override void Execute()
        {
            InitAnalytics();
        }

        /// <summary>
        /// The calls run one after another with no guard, so executing this command twice calls
        /// every Init twice.
        /// </summary>
        private void InitAnalytics()
        {
            customizationAnalytics.Init();
            highScoreAnalytics.Init();
            launchAnalytics.Init();
            inputAnalytics.Init();
            purchasesAnalytics.Init();
            iosRestoreAnalytics.Init();
            lettersAnalytics.Init();
            adsEnabledAnalyticsModel.Init();
            adItemsAnalyticsModel.Init();
        }
    }
}
