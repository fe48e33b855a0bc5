using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
	/// <summary>
	/// Letters window button that claims the reward of a completed word.
	/// </summary>
	public class ClaimWordButton : HButton
	{
	}
}
