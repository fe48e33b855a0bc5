using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// OK and leave buttons: drop the active challenge, close every window and go back to the
	/// challenges list.
	/// </summary>
	public class ChallengeLeaveButtonMediator : HButtonMediator<ChallengePopupButtonBase>
	{
		[Inject] private IChallengesModel challengesModel;
		[Inject] private IWindowModel windowModel;
		[Inject] private WindowFactory windowFactory;

		protected override void OnClick()
		{
			if (challengesModel.IsChallengeActive)
				challengesModel.Cancel();
			windowModel.Hide();
			windowFactory.CreateWindow<ChallengesWindow>().Show();
		}
	}
}
