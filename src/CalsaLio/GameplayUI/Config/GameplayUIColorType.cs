/*
 * Names the gameplay UI color slots: the main color, buttons and their content, backgrounds, an
 * outline, the top bar, the retention timer, notification badges and a Custom slot.
 */
namespace CalsaLio.GameplayUI.Config
{
    public enum GameplayUIColorType
    {
        MainColor, 
        ResumeButton, 
        ContinueBackground, 
        ContinueOutline,
        TopBar, 
        SkipContinueButtonBackground, 
        CustomizationButtonBackground, 
        CustomizationButtonContent,
        RetentionTimer, 
        LettersButtonBackground,
        LettersButtonContent, 
        ChallengesButtonBackground, 
        ChallengesButtonContent,
        Custom,
        /// <summary>
        /// Values count up from zero in declaration order, so appending members keeps earlier
        /// numbers while reordering changes them.
        /// </summary>
        CustomizationButtonNotification,
        LettersButtonNotification,
        ChallengesButtonNotification,
        RemoveAdsButtonNotification
    }
}
