/*
 * A command that initializes the injected window model by calling its Init.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows.Commands
{
    public class InitWindowModelCommand : HCommand
    {
        [Inject]
        private IWindowModel windowModel;

        public override void Execute()
        {
            windowModel.Init();
        }
    }
}
