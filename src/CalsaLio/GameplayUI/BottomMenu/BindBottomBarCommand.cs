using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Binds the bottom-bar buttons, each with the click sound.
    /// </summary>
    public class BindBottomBarCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CustomizationButton>().ToMediator<CustomizationButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<RemoveAdsBottomButton>().ToMediator<RemoveAdsBottomButtonMediator>().ToMediator<HButtonSoundMediator>();
        }
    }
}
