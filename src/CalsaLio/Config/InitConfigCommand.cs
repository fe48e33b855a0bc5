using CalsaLio.Strange;

namespace CalsaLio.Config
{
    /// <summary>
    /// Loads the configs and hands them to the bound config service.
    /// </summary>
    public class InitConfigCommand : HCommand
    {
        [Inject]
        private IConfigService configService;

        [Inject]
        private ConfigService localConfigs;

        public override void Execute()
        {
            localConfigs.Init();
            configService.Init(localConfigs);
        }
    }
}
