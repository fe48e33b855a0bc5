namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
	/// <summary>
	/// Popup button that restarts the failed challenge.
	/// </summary>
	public class ChallengeFailRetryButton : ChallengePopupButtonBase
	{
	}
}
