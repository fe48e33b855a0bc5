namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
	/// <summary>
	/// Popup button that restarts the running challenge.
	/// </summary>
	public class ChallengePauseRetryButton : ChallengePopupButtonBase
	{
	}
}
