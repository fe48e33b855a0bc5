using H.Games.Rollercoaster.Paths.Activables;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    /// <summary>
    /// Path deactivator.
    /// Describes target, width and height.
    /// </summary>
    public interface IDeactivator
    {
        /// <summary>
        /// Target is settable, so a deactivator can be pointed at another deactivable.
        /// </summary>
        IDeactivable Target { get; set; }

        float Width { get; }
        float Height { get; }
    }
}
