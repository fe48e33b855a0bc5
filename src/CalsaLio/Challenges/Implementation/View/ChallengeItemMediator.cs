/*
 * Opens the start popup for a clicked item with no text, so the config description shows; the
 * challenge starts only from the popup's start button.
 */
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// Opens the start popup of the item's challenge.
	/// </summary>
	public class ChallengeItemMediator : HButtonMediator<ChallengeItemButton>
	{
		[Inject] private WindowFactory windowFactory;

		protected override void OnClick()
			=> windowFactory.CreateWindow<ChallengePopup, ChallengePopupConstructor>(
				new ChallengePopupConstructor(ChallengePopupState.Start, View.ChallengeId)).Show();
	}
}
