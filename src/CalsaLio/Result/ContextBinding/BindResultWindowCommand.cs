/*
 * Wires the result screen. GameEndSignal triggers ShowResultWindowCommand. The collect button
 * closes the window and runs the restart mediator, then adjusts its label and plays a sound. The
 * currency bonus button also gets a sound.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.GameplayUI.Content;
using CalsaLio.Result.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;
using CalsaLio.Windows;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Result.ContextBinding
{
	public class BindResultWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			// TryBind is used because the rate feature binds GameEndSignal as well.
			commandBinder.TryBind<GameEndSignal>()
				.To<ShowResultWindowCommand>();

			mediationBinder.BindView<ResultWindow>().ToMediator<ResultWindowMediator>();
			
			mediationBinder.BindView<ResultCollectButton>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<RestartButtonMediator>()
				.ToMediator<ResultCollectButtonMediator>()
				.ToMediator<HButtonSoundMediator>();
			
			mediationBinder.BindView<CurrencyBonusButton>()
				.ToMediator<CurrencyBonusMediator>()
				.ToMediator<HButtonSoundMediator>();
		}
	}
}
