using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
	/// <summary>
	/// Letters window button that gives a free letter.
	/// </summary>
	public class FreeLetterButton : HButton
	{
	}
}
