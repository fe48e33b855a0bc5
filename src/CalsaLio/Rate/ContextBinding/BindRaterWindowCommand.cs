/*
 * Wires the rate feature. GameEndSignal triggers TryShowRateWindowCommand. Each of the three rate
 * window buttons gets a mediator stack: its own vote logic where it has any, the shared click
 * sound, window closing, and an analytics mediator that logs which choice was made.
 */
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Strange.Extensions;
using CalsaLio.Windows;
using CalsaLio.Core.Signals;

namespace CalsaLio.Rate.ContextBinding
{
	public class BindRaterWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			// TryBind is used here because BindResultWindowCommand also attaches a command to
			// GameEndSignal.
			commandBinder.TryBind<GameEndSignal>()
				.To<TryShowRateWindowCommand>();

			mediationBinder.BindView<UpVoteButton>()
				.ToMediator<UpVoteButtonMediator>()
				.ToMediator<HButtonSoundMediator>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<UpVoteButtonAnalyticsMediator>();

			mediationBinder.BindView<DownVoteButton>()
				.ToMediator<DownVoteButtonMediator>()
				.ToMediator<HButtonSoundMediator>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<DownVoteButtonAnalyticsMediator>();
			
			mediationBinder.BindView<CloseRateWindowButton>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<HButtonSoundMediator>()
				.ToMediator<CloseRateWindowAnalyticsMediator>();
		}
	}
}
