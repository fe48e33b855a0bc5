/*
 * Gives ChallengesButton two mediators: one opens a new challenges window on each click, the other
 * is the shared button sound mediator.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
	/// <summary>
	/// Binds the gameplay UI's challenges button.
	/// </summary>
	public class BindChallengesUICommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<ChallengesButton>().ToMediator<ChallengesButtonMediator>().ToMediator<HButtonSoundMediator>();
		}
	}
}
