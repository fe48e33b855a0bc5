namespace CalsaLio.Challenges.Implementation.View.Popup.Complete
{
	/// <summary>
	/// Popup button that closes the completed challenge for the challenges list.
	/// </summary>
	public class ChallengeCompleteOkButton : ChallengePopupButtonBase
	{
	}
}
