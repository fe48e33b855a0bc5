using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
	/// <summary>
	/// Bottom-bar button that opens the letters window.
	/// </summary>
	public class LettersButton : GameplayUIButton
	{
	}
}
