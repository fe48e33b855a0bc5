/*
 * Binds the RemoveAdsSettingsButton view to RemoveAdsSettingsButtonMediator, so every such view
 * gets that mediator.
 */
using CalsaLio.Settings.Implementation;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindRemoveAdsWindowButtonCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RemoveAdsSettingsButton>().ToMediator<RemoveAdsSettingsButtonMediator>();
        }
    }
}
