/*
 * On registration, switches the collect button's label to "OK" if EconomyConfig hides soft
 * currency.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Strange;

namespace CalsaLio.Result.Implementation
{
	public class ResultCollectButtonMediator : HMediator<ResultCollectButton>
	{
		[Inject]
		private IConfigService configService;

		public override void OnRegister()
		{
			EconomyConfig config = configService.GetConfig<EconomyConfig>();
			if (config.shouldHideSoftCurrency) { View.SetupDisabledCurrency(); }
		}
	}
}
