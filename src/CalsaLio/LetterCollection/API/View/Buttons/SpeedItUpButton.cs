using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
	/// <summary>
	/// Letters window button that skips the wait for the next word.
	/// </summary>
	public class SpeedItUpButton : HButton
	{
	}
}
