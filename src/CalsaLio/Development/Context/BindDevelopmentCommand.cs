using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Activator;
using CalsaLio.Development.Implementation.DevButtons;
using CalsaLio.Development.Implementation.Models;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Development.Context
{
    /// <summary>
    /// Binds the development models and the development panel of the scene, hidden until five taps
    /// on its activator open it.
    /// </summary>
    public class BindDevelopmentCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IDevCustomActionsModel>().To<DevCustomActionsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IDevCustomOptionsModel>().To<DevCustomOptionsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IChromakeyModel>().To<ChromakeyModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IDevButtons>().ToValue(Object.FindObjectOfType<DevButtons>(true)).CrossContext();

            mediationBinder.BindView<DevPanelActivator>().ToMediator<DevPanelActivatorMediator>();
            mediationBinder.BindView<DevButtons>().ToMediator<DevButtonsMediator>();
        }
    }
}
