using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Commands
{
    /// <summary>
    /// Base of the commands that add buttons to the development panel.
    /// </summary>
    public abstract class DevActionCommand : HCommand
    {
        [Inject] private IDevCustomActionsModel customActionsModel;

        public override void Execute()
        {
            AddActions();
        }

        protected abstract void AddActions();

        protected void AddCustomAction(string name, UnityAction action)
        {
            customActionsModel.AddCustomAction(name, action);
        }
    }
}
