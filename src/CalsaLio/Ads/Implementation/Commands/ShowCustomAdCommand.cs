using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Commands
{
    /// <summary>
    /// Shows the Custom rewarded ad for game code; the callback gets true only when it finished.
    /// </summary>
    public class ShowCustomAdCommand : HCommand
    {
        [Inject] private UnityAction<bool> onComplete;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;

        public override void Execute()
        {
            fullscreenAdsModel.TryShowAd(AdPlacement.Custom, onComplete);
        }
    }
}
