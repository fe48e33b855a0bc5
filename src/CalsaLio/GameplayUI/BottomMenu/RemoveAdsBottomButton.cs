using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.BottomMenu
{
	/// <summary>
	/// Bottom-bar button that buys ad removal.
	/// </summary>
	public class RemoveAdsBottomButton : GameplayUIButton { }
}
