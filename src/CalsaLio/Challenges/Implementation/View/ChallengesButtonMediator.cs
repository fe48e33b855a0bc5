using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// Opens a new challenges window on each click.
	/// </summary>
	public class ChallengesButtonMediator : HButtonMediator<ChallengesButton>
	{
		[Inject] private WindowFactory windowFactory;

		protected override void OnClick() => windowFactory.CreateWindow<ChallengesWindow>().Show();
	}
}
