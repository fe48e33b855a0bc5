using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Start and retry buttons: close every window and (re)start the popup's challenge.
	/// </summary>
	public class ChallengeStartButtonMediator : HButtonMediator<ChallengePopupButtonBase>
	{
		[Inject] private IChallengesModel challengesModel;
		[Inject] private IWindowModel windowModel;

		protected override void OnClick()
		{
			windowModel.Hide();
			challengesModel.Start(View.ChallengeId);
		}
	}
}
