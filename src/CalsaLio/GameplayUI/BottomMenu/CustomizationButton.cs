using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.BottomMenu
{
	/// <summary>
	/// Bottom-bar button that opens the customization window.
	/// </summary>
	public class CustomizationButton : GameplayUIButton { }
}
