/*
 * TrolleyAnimator sends these as integers 0 to 4, so reordering them changes the values the
 * Animator receives.
 */
namespace H.Games.Rollercoaster.Gameplay.Player
{
	public enum TrolleyStateEnum
	{
		Idle,
		Running,
		Accelerating,
		Flying,
		Dead
	}
}
