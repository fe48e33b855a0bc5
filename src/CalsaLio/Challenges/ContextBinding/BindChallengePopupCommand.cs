/*
 * Wires the challenge popups into the context: each of three challenge signals runs its own popup
 * command, and every popup button view gets a behavior mediator plus the shared
 * HButtonSoundMediator.
 */
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.Commands;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.GameplayUI.Content;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Challenges.ContextBinding
{
	/// <summary>
	/// Opens the challenge popup on pause, complete and fail, and binds its buttons. Leaving the
	/// challenge (OK after it ends, or leave while paused) also restarts the run; retry restarts it
	/// with the challenge started again.
	/// </summary>
	public class BindChallengePopupCommand : HBindCommand
	{
		public override void Execute()
		{
			// ChallengeFailSignal and ShowChallengePausePopupSignal each carry a string: the fail
			// message for the first, the challenge id for the second.
			commandBinder.TryBind<ShowChallengePausePopupSignal>().To<ShowChallengePausePopupCommand>();
			commandBinder.TryBind<ChallengeCompleteSignal>().To<ShowChallengeCompletePopupCommand>();
			commandBinder.TryBind<ChallengeFailSignal>().To<ShowChallengeFailPopupCommand>();

			mediationBinder.BindView<ChallengeStartButton>().ToMediator<ChallengeStartButtonMediator>().ToMediator<HButtonSoundMediator>();
			// Retry from the fail popup and retry from the pause popup share one mediator, so both
			// behave alike.
			mediationBinder.BindView<ChallengeFailRetryButton>().ToMediator<ChallengeRetryButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<ChallengePauseRetryButton>().ToMediator<ChallengeRetryButtonMediator>().ToMediator<HButtonSoundMediator>();
			// ChallengeLeaveButtonMediator cancels only a challenge that is still active, so it
			// fits both the OK buttons shown after the end and the pause leave button.
			mediationBinder.BindView<ChallengeFailOkButton>().ToMediator<ChallengeLeaveButtonMediator>()
				.ToMediator<RestartButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<ChallengeCompleteOkButton>().ToMediator<ChallengeLeaveButtonMediator>()
				.ToMediator<RestartButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<ChallengePauseCancelButton>().ToMediator<ChallengeLeaveButtonMediator>()
				.ToMediator<RestartButtonMediator>().ToMediator<HButtonSoundMediator>();
		}
	}
}
