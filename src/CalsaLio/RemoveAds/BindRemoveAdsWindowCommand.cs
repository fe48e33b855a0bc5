/*
 * Wires the remove-ads feature. OnAdCompleteSignal triggers TryShowRemoveAdsWindowCommand. The
 * window gets a mediator that closes it on purchase results, and its button gets the purchase
 * button mediator.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.RemoveAds
{
	public class BindRemoveAdsWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			commandBinder.TryBind<OnAdCompleteSignal>()
				.To<TryShowRemoveAdsWindowCommand>();

			mediationBinder.BindView<RemoveAdsWindow>()
				.ToMediator<RemoveAdsWindowMediator>();

			mediationBinder.BindView<RemoveAdsWindowButton>()
				.ToMediator<RemoveAdsWindowButtonMediator>();
		}
	}
}
