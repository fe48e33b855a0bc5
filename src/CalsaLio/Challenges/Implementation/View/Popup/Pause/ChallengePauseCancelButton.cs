namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
	/// <summary>
	/// Popup button that leaves the running challenge for the challenges list.
	/// </summary>
	public class ChallengePauseCancelButton : ChallengePopupButtonBase
	{
	}
}
