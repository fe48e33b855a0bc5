using CalsaLio.Challenges.API.Models;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Sets the popup's state and challenge; the text is the given one, else the challenge's
	/// description.
	/// </summary>
	public class ChallengePopupConstructor : IWindowConstructor<ChallengePopup>
	{
		[Inject] private IChallengesModel challengesModel;

		private readonly ChallengePopupState state;
		private readonly string challengeId;
		private readonly string text;

		public ChallengePopupConstructor(ChallengePopupState state, string challengeId, string text = null)
		{
			this.state = state;
			this.challengeId = challengeId;
			this.text = text;
		}

		public void Construct(ChallengePopup window)
		{
			window.Setup(state, challengeId, text ?? challengesModel.GetChallenge(challengeId).ConfigData.Description);
		}
	}
}
