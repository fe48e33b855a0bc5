/*
 * Two sprite slots: the customization icon and the retention bonus icon.
 */
namespace CalsaLio.GameplayUI.Config
{
    public enum GameplayUISpriteType
    {
        CustomizationIcon,
        RetentionBonusIcon
    }
}
