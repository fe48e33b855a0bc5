using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Start button: closes every window and starts the popup's challenge.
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
