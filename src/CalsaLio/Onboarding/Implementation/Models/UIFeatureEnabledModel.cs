/*
 * Answers whether a gameplay UI element should currently be shown. The answer comes from the
 * feature model or config behind that element. Element types without a case default to enabled.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.LetterCollection.API;
using JetBrains.Annotations;

namespace CalsaLio.Onboarding.Implementation.Models
{
    [UsedImplicitly]
    public class UIFeatureEnabledModel
    {
        public UIFeatureEnabledModel()
        {
        }

        [Inject] private IConfigService configService;
        [Inject] private ILetterQuestModel letterQuestModel;
        [Inject] private IChallengesModel challengesModel;
        [Inject] private IEconomyModel economyModel;
        
        public bool IsEnabled(GameplayUIElementType elementType)
        {
            // Starts as true so that any element type not handled below stays visible.
            var isEnabled = true;
            
            switch (elementType)
            {
                case GameplayUIElementType.CustomizationButton:
                    // The customization button depends on the economy having customization items,
                    // not on a config flag.
                    isEnabled = economyModel.HasCustomizationItems();
                    break;
                case GameplayUIElementType.LetterQuestButton:
                    isEnabled = letterQuestModel.IsEnabled;
                    break;
                case GameplayUIElementType.ChallengesButton:
                    isEnabled = challengesModel.IsEnabled;
                    break;
                case GameplayUIElementType.RemoveAdsButton:
                    isEnabled = RemoveAdsConfig.IsButtonEnabled;
                    break;
                case GameplayUIElementType.CrossPromoButton:
                    isEnabled = CrossPromoConfig.IsEnabled;
                    break;
            }

            return isEnabled;
        }

        /// <summary>
        /// Looked up from the config service on every access rather than stored, so each IsEnabled
        /// call reads the current config object.
        /// </summary>
        private Ads.Configs.RemoveAdsConfig RemoveAdsConfig =>
            configService.GetConfig<Ads.Configs.RemoveAdsConfig>();

        private CrossPromoConfig CrossPromoConfig =>
            configService.GetConfig<CrossPromoConfig>();
    }
}
