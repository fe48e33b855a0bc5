namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
	/// <summary>
	/// Popup button that leaves the failed challenge for the challenges list.
	/// </summary>
	public class ChallengeFailOkButton : ChallengePopupButtonBase
	{
	}
}
