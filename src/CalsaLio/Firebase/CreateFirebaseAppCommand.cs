/*
 * When executed, creates the Firebase app from the FirebaseConfig fetched through the config
 * service.
 */
namespace CalsaLio.Firebase
{
	using Config;
	using Strange;

	public class CreateFirebaseAppCommand : HCommand
	{
		[Inject] private IConfigService config;
		
		public override void Execute()
		{
			HFirebaseApp.Create(config.GetConfig<FirebaseConfig>());
		}
	}
}
