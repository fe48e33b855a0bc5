using CalsaLio.RemoveAds;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Bottom-bar variant with the base behaviour unchanged.
    /// </summary>
    public class RemoveAdsBottomButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsBottomButton> { }
}
