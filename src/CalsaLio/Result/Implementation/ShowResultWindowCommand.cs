/*
 * On game end, creates and shows the result window only if GameplayUIVisibilityConfig enables it.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Result.Implementation
{
	public class ShowResultWindowCommand : HCommand
	{
		[Inject]
		private WindowFactory windowFactory;

		[Inject]
		private IConfigService configService;

		public override void Execute()
		{
			GameplayUIVisibilityConfig config = configService.GetConfig<GameplayUIVisibilityConfig>();
			if (config.ShowResultWindow) { windowFactory.CreateWindow<ResultWindow>().Show(); }
		}
	}
}
