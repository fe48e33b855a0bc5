using CalsaLio.Challenges.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Retry buttons: close every window, restart the run and start the popup's challenge again in the new one.
	/// </summary>
	public class ChallengeRetryButtonMediator : HButtonMediator<ChallengePopupButtonBase>
	{
		[Inject] private IChallengesModel challengesModel;
		[Inject] private IWindowModel windowModel;
		[Inject] private GameRestartSignal gameRestart;
		[Inject] private GameSceneLoadedSignal gameSceneLoaded;

		protected override void OnClick()
		{
			string challengeId = View.ChallengeId;
			windowModel.Hide();
			gameSceneLoaded.AddOnce(() => challengesModel.Start(challengeId));
			gameRestart.Dispatch();
		}
	}
}
