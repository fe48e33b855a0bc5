/*
 * Gameplay UI elements, with Empty as value 0, followed by buttons, score displays, the currency
 * amount and a fade element.
 */
namespace CalsaLio.GameplayUI.Config
{
    public enum GameplayUIElementType
    {
        Empty,
        PauseButton,
        SettingsButton, 
        LeaderboardsButton, 
        MoreGamesButton, 
        Score, 
        BestScore, 
        CurrencyAmount,
        CustomizationButton, 
        LetterQuestButton, 
        ChallengesButton, 
        ResumeButton, 
        RestartButton,
        RemoveAdsButton, 
        Fade,
        CrossPromoButton
    }
}
