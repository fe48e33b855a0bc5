using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Base of the popup buttons; the popup sets the challenge they act on.
	/// </summary>
	public abstract class ChallengePopupButtonBase : HButton
	{
		public string ChallengeId { get; set; }
	}
}
