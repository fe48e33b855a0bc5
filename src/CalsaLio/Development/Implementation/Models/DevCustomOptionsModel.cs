/*
 * Forwards option containers to the SRDebugger singleton, so adding and removing go straight to
 * SRDebug.Instance and no list of containers is kept here.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using SRDebugger;

namespace CalsaLio.Development.Implementation.Models
{
    /// <summary>
    /// Options containers are shown in the SRDebugger options tab.
    /// </summary>
    [UsedImplicitly]
    public class DevCustomOptionsModel : IDevCustomOptionsModel
    {
        public void AddOptionsContainer(object container)
        {
            SRDebug.Instance.AddOptionContainer(container);
        }

        public void RemoveOptionsContainer(object container)
        {
            SRDebug.Instance.RemoveOptionContainer(container);
        }
    }
}
