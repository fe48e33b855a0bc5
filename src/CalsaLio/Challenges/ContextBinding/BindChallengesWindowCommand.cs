/*
 * Maps the challenges window and each of its item buttons to their mediators.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
	/// <summary>
	/// Binds the challenges window and its items.
	/// </summary>
	public class BindChallengesWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<ChallengesWindow>().ToMediator<ChallengesWindowMediator>();
			// The chained ToMediator calls give each item two mediators, ChallengeItemMediator and
			// HButtonSoundMediator.
			mediationBinder.BindView<ChallengeItemButton>().ToMediator<ChallengeItemMediator>().ToMediator<HButtonSoundMediator>();
		}
	}
}
