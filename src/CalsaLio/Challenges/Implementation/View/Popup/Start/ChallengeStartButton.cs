namespace CalsaLio.Challenges.Implementation.View.Popup.Start
{
	/// <summary>
	/// Popup button that starts the challenge.
	/// </summary>
	public class ChallengeStartButton : ChallengePopupButtonBase
	{
	}
}
