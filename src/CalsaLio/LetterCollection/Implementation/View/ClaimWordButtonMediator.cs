using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View
{
	/// <summary>
	/// Claims the completed word's reward; the model ignores the click while no word is complete.
	/// </summary>
	public class ClaimWordButtonMediator : HButtonMediator<ClaimWordButton>
	{
		[Inject] private ILetterQuestModel lettersModel;

		protected override void OnClick() => lettersModel.ClaimWord();
	}
}
