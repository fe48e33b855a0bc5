using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Base of the popup buttons; they act on the challenge of the popup they sit in.
	/// </summary>
	public abstract class ChallengePopupButtonBase : HButton
	{
		public string ChallengeId => GetComponentInParent<ChallengePopup>().ChallengeId;
	}
}
