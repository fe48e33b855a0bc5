/*
 * Commands that open ChallengePopup for whichever challenge ChallengesModel holds as active; each
 * subclass fixes the popup state, and only the fail one supplies text, so the others show the
 * challenge's config description through ChallengePopupConstructor's fallback.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
	/// <summary>
	/// Opens the popup of the active challenge in the state the subclass names.
	/// </summary>
	public abstract class ShowChallengePopupCommand : HCommand
	{
		[Inject] public IChallengesModel ChallengesModel { get; set; }
		[Inject] public WindowFactory WindowFactory { get; set; }

		protected abstract ChallengePopupState State { get; }

		protected virtual string Text => null;

		public override void Execute()
		{
			var challenge = ChallengesModel.ActiveChallenge;
			// With no active challenge (none started, or dropped by Cancel), nothing opens and the
			// signal is ignored.
			if (challenge != null)
				WindowFactory.CreateWindow<ChallengePopup, ChallengePopupConstructor>(new ChallengePopupConstructor(State, challenge.ConfigData.Id, Text)).Show();
		}
	}

	public class ShowChallengePausePopupCommand : ShowChallengePopupCommand
	{
		/// <summary>
		/// Pause screen: its retry and cancel buttons act on the popup's ChallengeId.
		/// </summary>
		protected override ChallengePopupState State => ChallengePopupState.Pause;
	}

	public class ShowChallengeCompletePopupCommand : ShowChallengePopupCommand
	{
		protected override ChallengePopupState State => ChallengePopupState.Complete;
	}

	/// <summary>
	/// Shows the fail message the signal carries.
	/// </summary>
	public class ShowChallengeFailPopupCommand : ShowChallengePopupCommand
	{
		[Inject] public string FailMessage { get; set; }

		protected override ChallengePopupState State => ChallengePopupState.Fail;

		protected override string Text => FailMessage;
	}
}
