using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// Bottom-bar button that opens the challenges window.
	/// </summary>
	public class ChallengesButton : GameplayUIButton
	{
	}
}
