/*
 * Registers one shared ScoreModel for all contexts and binds the best score label to its mediator.
 */
using CalsaLio.Score.API;
using CalsaLio.Score.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Score.ContextBinding
{
	public class BindScoreCommand : HBindCommand
	{
		public override void Execute()
		{
			// ToSingleton makes every injection of IScoreModel receive the same instance, with one
			// current score and one set of events.
			injectionBinder.Bind<IScoreModel>().To<ScoreModel>().ToSingleton().CrossContext();
			mediationBinder.BindView<BestScoreView>().ToMediator<BestScoreMediator>();
		}
	}
}
