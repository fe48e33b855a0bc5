/*
 * Eight states for a customization button, from selected and owned through bonus, blocked, soft or
 * real currency purchase, and ad.
 */
namespace CalsaLio.Economy.Customization
{
    public enum CustomizationButtonState
    {
        Selected,
        Owned,
        RetentionBonus,
        LetterQuest,
        Blocked,
        ToBuyForSoftCurrency,
        ToBuyForRealCurrency,
        Ad
    }
}
