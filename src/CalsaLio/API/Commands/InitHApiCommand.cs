namespace CalsaLio.API.Commands
{
	/// <summary>
	/// Initializes new HApi.
	/// </summary>
	public class InitHApiCommand : CalsaLio.Strange.HCommand
	{
		public override void Execute()
		{
			// The command's injection binder is the instance provider, so every HApi part resolves
			// from it. Running the command again rebuilds all parts.
			HApi.Init(injectionBinder);
		}
	}
}
